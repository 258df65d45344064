/*
 * Developer extends Tester with a Works association to reports. Works is read from the object's
 * content by a fixed member index and handed out through a typed list adapter.
 * DeveloperListAdapter gives the same typed view over an untyped list of developers, passing each
 * call to the wrapped list.
 */
namespace PackageMidevikUnit
{
	using System;
	using Borland.Delphi;
	using System.ComponentModel;
	using Borland.Eco.ObjectImplementation;
	using Borland.Eco.Persistence;
	using Borland.Eco.UmlCodeAttributes;
	
	[TUnitNameAttribute("PackageMidevikUnit")]
	[Borland.Eco.UmlCodeAttributes.UmlElementAttribute(Id="52c77b2f-295b-4b9d-9570-59c3c4687d5b")]
	public class Developer : Tester
	{
		[UmlMetaAttributeAttribute("association", typeof(PackageMidevik.ReportWorksDeveloperDevelopers), Index=1)]
		[UmlMetaAttributeAttribute("multiplicity", "0..*")]
		[UmlElementAttribute("AssociationEnd", Index=3, Id="775e9d9b-2e19-4adc-93ca-4708e2d07f06")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public IReportList Works
		{
			// A new adapter is built on each read. If the stored member is not an IList, the as
			// cast hands null to the adapter.
			get
			{
				// The adapter wraps the live list, so changes through it change the association.
				return new PackageMidevikUnit.Report.ReportListAdapter(this.eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Works) as System.Collections.IList);
			}
		}
		
		public Developer(Borland.Eco.ObjectImplementation.IContent content) : 
				base(content)
		{
		}
		
		public Developer(Borland.Eco.ObjectRepresentation.IEcoServiceProvider serviceProvider) : 
				base(serviceProvider)
		{
			try
			{
			}
			catch (System.Exception _exception)
			{
				// On failure, the exception is stored in a Delphi System field and Deinitialize is
				// called with the same provider. Then throw rethrows the original exception with
				// its stack trace.
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = _exception;
				this.Deinitialize(serviceProvider);
				throw;
			}
		}
		
		public Developer()
		{
		}
		
		public class Eco_LoopbackIndices
		{
			/// <summary>
			/// Works is at index 3, the same as Eco_FirstMember. An Eco_MemberCount of 4 makes it
			/// the last of indices 0 to 3.
			/// </summary>
			public const byte Eco_FirstMember = 3;
			
			public const byte Eco_MemberCount = 4;
			
			public const byte Works = 3;
		}
		
		public class DeveloperListAdapter : ObjectListAdapter, IDeveloperList
		{
			public DeveloperListAdapter(System.Collections.IList source) : 
					base(source)
			{
			}

			public Developer this[int index]
			{
				get
				{
					// Because of the as cast, an element that is not a Developer reads back as
					// null.
					return this.Adaptee[index] as Developer;
				}
				set
				{
					this.Adaptee[index] = value;
				}
			}
			
			public int Add(Developer value)
			{
				return this.Adaptee.Add(value);
			}
			
			public bool Contains(Developer value)
			{
				return this.Adaptee.Contains(value);
			}
			
			public int IndexOf(Developer value)
			{
				return this.Adaptee.IndexOf(value);
			}
			
			public void Insert(int index, Developer value)
			{
				this.Adaptee.Insert(index, value);
			}
			
			public void Remove(Developer value)
			{
				this.Adaptee.Remove(value);
			}
		}
	}
}
