namespace PackageMidevikUnit
{
	using System;
	using Borland.Delphi;
	using System.ComponentModel;
	using Borland.Eco.ObjectImplementation;
	using Borland.Eco.Persistence;
	using Borland.Eco.UmlCodeAttributes;
	
	/// <summary>
	/// Developer is a subclass of Tester, so every developer can also file reports; its own members
	/// start after the inherited ones.
	/// </summary>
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
			get
			{
				// Member index 3 must match Eco_LoopbackIndices.Works; the adapter wraps the live
				// list, so changes through it change the association.
				IReportList __temp_result = ((IReportList)(new PackageMidevikUnit.Report.ReportListAdapter((this.eco_Content.get_MemberByIndex(3) as System.Collections.IList))));
				return ((IReportList)(__temp_result));
			}
		}
		
		public Developer(Borland.Eco.ObjectImplementation.IContent content) : 
				base(content)
		{
		}
		
		/// <summary>
		/// The empty try keeps the cleanup path: if construction fails, the object is deinitialized
		/// and the exception is rethrown.
		/// </summary>
		public Developer(Borland.Eco.ObjectRepresentation.IEcoServiceProvider serviceProvider) : 
				base(serviceProvider)
		{
			try
			{
			}
			catch (System.Exception _exception)
			{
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
			/// Tester's members occupy indices 0 to 2, so Developer's first own member is 3, and
			/// the count of 4 includes the inherited ones.
			/// </summary>
			public const byte Eco_FirstMember = ((byte)(3));
			
			public const byte Eco_MemberCount = ((byte)(4));
			
			public const byte Works = ((byte)(3));
		}
		
		/// <summary>
		/// Typed wrapper over an untyped IList; the indexer returns null for an element that is not
		/// a Developer rather than throwing.
		/// </summary>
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
					Developer __temp_result = (this.Adaptee[index] as Developer);
					return ((Developer)(__temp_result));
				}
				set
				{
					this.Adaptee[index] = value;
				}
			}
			
			public int Add(Developer value)
			{
				int __temp_result = ((int)(this.Adaptee.Add(value)));
				return ((int)(__temp_result));
			}
			
			public bool Contains(Developer value)
			{
				bool __temp_result = ((bool)(this.Adaptee.Contains(value)));
				return ((bool)(__temp_result));
			}
			
			public int IndexOf(Developer value)
			{
				int __temp_result = ((int)(this.Adaptee.IndexOf(value)));
				return ((int)(__temp_result));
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
