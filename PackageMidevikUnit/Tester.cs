/*
 * Defines the Tester object, whose Email, Name and Reports members live in an ECO content object
 * addressed by slot numbers in Eco_LoopbackIndices. The service-provider constructor creates that
 * content through the factory, and if an exception follows it hands the content back and rethrows.
 * The IContent constructor instead adopts content that already exists. Reports is the many end of
 * the association whose single end is Report.Tester, exposed through Report.ReportListAdapter.
 * TesterListAdapter gives the same typed wrapping for lists of Tester objects.
 */
using System;
using Borland.Delphi;
using de = Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Eco.ObjectImplementation;
using Borland.Eco.ObjectRepresentation;
using Borland.Eco.Subscription;
using Borland.Eco.UmlCodeAttributes;
namespace PackageMidevikUnit
{
	/// <summary>
	/// 1d15e808-6d9a-4a8e-86bf-bce44a0076c2
	/// </summary>
	[UmlElement(Id="1d15e808-6d9a-4a8e-86bf-bce44a0076c2")]
	[TUnitName("PackageMidevikUnit")]
	public class Tester: ILoopBack, IObjectProvider
	{
		
		/// <summary>
		/// Content holding all three member values; the accessors cannot work while it is null.
		/// </summary>
		protected IContent eco_Content;
		/// <summary>
		/// Hands the content back through CreateContentFailed and nulls the field. It does nothing
		/// if there is no content.
		/// </summary>
		protected void Deinitialize(IEcoServiceProvider serviceProvider)
		{
			if ((eco_Content != null))
			{
				IInternalObjectContentFactory factory = ((IInternalObjectContentFactory)(serviceProvider.GetEcoService(typeof(IInternalObjectContentFactory))));
				factory.CreateContentFailed(eco_Content, this);
				eco_Content = null;
			}
		}
		/// <summary>
		/// Creates and binds content only when none exists yet, then calls LoopbackValid on it.
		/// </summary>
		protected void Initialize(IEcoServiceProvider serviceProvider)
		{
			if ((eco_Content == null))
			{
				IInternalObjectContentFactory factory = ((IInternalObjectContentFactory)(serviceProvider.GetEcoService(typeof(IInternalObjectContentFactory))));
				eco_Content = factory.CreateContent(this);
				eco_Content.LoopbackValid();
			}
		}
		/// <summary>
		/// Adopts content created elsewhere, and AssertLoopbackUnassigned checks that it is not
		/// already bound to another object.
		/// </summary>
		public Tester(IContent content)
		{
			eco_Content = content;
			content.AssertLoopbackUnassigned();
		}
		/// <summary>
		/// Unlike Report, this constructor sets no default member values. The try block is empty,
		/// so only Initialize does any work.
		/// </summary>
		public Tester(IEcoServiceProvider serviceProvider)
		{
			Initialize(serviceProvider);
			try
			{
			}
			catch (Exception)
			{
				// Returns the content to the factory before rethrowing with a bare throw, which
				// keeps the original stack trace.
				Deinitialize(serviceProvider);
				throw;
			}
		}
		
		/// <summary>
		/// Both AsIObject forms return the content's object. This one answers callers that hold the
		/// Tester as an IObjectProvider.
		/// </summary>
		IObject IObjectProvider.AsIObject()
		{
			return eco_Content.AsIObject();
		}
		
		public IObjectInstance AsIObject()
		{
			return eco_Content.AsIObject();
		}
		
		/// <summary>
		/// This method and get_MemberByIndex reject every index. Email, Name and Reports are
		/// reached through eco_Content instead.
		/// </summary>
		public virtual void set_MemberByIndex(int index, Object value)
		{
			throw new IndexOutOfRangeException();
		}
		
		public virtual Object get_MemberByIndex(int index)
		{
			throw new IndexOutOfRangeException();
		}
		/// <summary>
		/// 6064b216-ec4a-47d0-9289-68fc6677ca45
		/// </summary>
		[UmlElement(Id="6064b216-ec4a-47d0-9289-68fc6677ca45", Index=0)]
		[System.ComponentModel.Browsable(false)]
		public string Email
		{
			get
			{
				// The stored value is cast to string, so a null value comes back as null.
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Email);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Email, value);
			}
		}
		/// <summary>
		/// a7fff2a0-7934-4e28-9546-8c992cd0a456
		/// </summary>
		[UmlElement(Id="a7fff2a0-7934-4e28-9546-8c992cd0a456", Index=1)]
		[System.ComponentModel.Browsable(false)]
		public string Name
		{
			get
			{
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Name);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Name, value);
			}
		}
		/// <summary>
		/// 2dd2d208-71e1-4bf9-b34e-eb845127a06d
		/// </summary>
		[UmlElement("AssociationEnd", Id="2dd2d208-71e1-4bf9-b34e-eb845127a06d", Index=2)]
		[UmlMetaAttribute("association", typeof(PackageMidevik.TesterTesterReportReports), Index = 1)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[System.ComponentModel.Browsable(false)]
		public IReportList Reports
		{
			get
			{
				// Each read wraps the content's list of reports in a new ReportListAdapter. There
				// is no setter, so reports are changed through the returned list, and each
				// report's own side of the link is the single-valued Report.Tester.
				return new Report.ReportListAdapter((System.Collections.IList)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Reports));
			}
		}
		
		/// <summary>
		/// Leaves eco_Content null, so content must be set before any member is used.
		/// </summary>
		public Tester()
		{
		}
		/// <summary>
		/// These indices must match the Index values in the UmlElement attributes; the accessors
		/// above reach their members by them. Eco_MemberCount is 3, so the valid indices are 0 to 2.
		/// </summary>
		public class Eco_LoopbackIndices
		{
			public const Byte Eco_FirstMember = 0;
			public const Byte Eco_MemberCount = 3;
			public const Byte Email = 0;
			public const Byte Name = 1;
			public const Byte Reports = 2;
			
			public Eco_LoopbackIndices()
			{
			}
		}
		/// <summary>
		/// A typed IList wrapper for Tester objects, matching Report.ReportListAdapter member for
		/// member.
		/// </summary>
		public class TesterListAdapter: ObjectListAdapter, ITesterList
		{
			
			public TesterListAdapter(System.Collections.IList source)
				: 
				base(source)
			{
			}
			
			public Tester this[int index]
			{
				// Because the element is cast, a non-Tester entry throws InvalidCastException when
				// read.
				get { return (Tester)(Adaptee[index]); }
				set { Adaptee[index] = value; }
			}
			
			/// <summary>
			/// Returns the index that the underlying list reports for the added item.
			/// </summary>
			public int Add(Tester value)
			{
				return Adaptee.Add(value);
			}
			
			public bool Contains(Tester value)
			{
				return Adaptee.Contains(value);
			}
			
			public int IndexOf(Tester value)
			{
				return Adaptee.IndexOf(value);
			}
			
			public void Insert(int index, Tester value)
			{
				Adaptee.Insert(index, value);
			}
			
			public void Remove(Tester value)
			{
				Adaptee.Remove(value);
			}
			
			/// <summary>
			/// This member and the ones after it pass straight through to ObjectListAdapter.
			/// </summary>
			public void CopyTo(Array array, int index)
			{
				base.CopyTo(array, index);
			}
			
			public int Count
			{
				get { return base.Count; }
			}
			
			public object SyncRoot
			{
				get { return base.SyncRoot; }
			}
			
			public bool IsSynchronized
			{
				get { return base.IsSynchronized; }
			}
			
			public System.Collections.IEnumerator GetEnumerator()
			{
				return base.GetEnumerator();
			}
			
			public void Clear()
			{
				base.Clear();
			}
			
			public void RemoveAt(int index)
			{
				base.RemoveAt(index);
			}
		}
	}
}
