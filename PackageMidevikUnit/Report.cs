/*
 * Defines a Report object whose state lives in an ECO content object rather than in fields. Each
 * property reads and writes that content by the slot number held in Eco_LoopbackIndices. Building
 * a Report from a service provider asks the IInternalObjectContentFactory for new content and
 * stamps ReportDate with the current time, handing the content back if that fails. Age is a
 * derived member, and AgeDeriveAndSubscribe computes a day count from ReportDate and subscribes to
 * ReportDate so the value can be recomputed. ReportListAdapter gives a typed Report view over an
 * untyped list, and Tester.Reports uses it to expose a tester's reports.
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
	/// 10f894fb-252d-46ec-a1bb-33f7bd0957d6
	/// </summary>
	[UmlElement(Id="10f894fb-252d-46ec-a1bb-33f7bd0957d6")]
	[TUnitName("PackageMidevikUnit")]
	public class Report: ILoopBack, IObjectProvider
	{
		
		/// <summary>
		/// Holds the content that stores every member value. It is null until a constructor or
		/// Initialize supplies it, and Deinitialize sets it back to null.
		/// </summary>
		protected IContent eco_Content;
		/// <summary>
		/// Undoes a failed construction by returning the content to the factory through
		/// CreateContentFailed and clearing the field. A second call finds null and does nothing.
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
		/// Gets the content factory from the service provider, creates content bound to this
		/// object, then marks the loopback valid. If content already exists it does nothing, so
		/// calling it twice still creates only one content.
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
		/// Used when the content already exists: it adopts that content, and
		/// AssertLoopbackUnassigned checks that no other object is bound to it yet. Unlike the
		/// service-provider constructor, it sets no default values.
		/// </summary>
		public Report(IContent content)
		{
			eco_Content = content;
			content.AssertLoopbackUnassigned();
		}
		/// <summary>
		/// Initialize must run before ReportDate is set, because the ReportDate setter writes
		/// through eco_Content.
		/// </summary>
		public Report(IEcoServiceProvider serviceProvider)
		{
			Initialize(serviceProvider);
			try
			{
				ReportDate = System.DateTime.Now;
			}
			catch (Exception)
			{
				// If setting the default fails, the half-made content goes back to the factory
				// first. The bare throw then rethrows the same exception with its stack trace
				// intact.
				Deinitialize(serviceProvider);
				throw;
			}
		}
		
		/// <summary>
		/// Both AsIObject methods return the same content object. This explicit form answers
		/// callers that hold the Report as an IObjectProvider.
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
		/// This method and get_MemberByIndex reject every index. The properties below reach member
		/// values through eco_Content, not through these methods.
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
		/// f1e6abe9-7ded-495c-97ef-114fdf168904
		/// </summary>
		[UmlElement(Id="f1e6abe9-7ded-495c-97ef-114fdf168904", Index=9)]
		[System.ComponentModel.Browsable(false)]
		public System.DateTime ReportDate
		{
			get
			{
				// The stored value is unboxed to DateTime, so a null or non-DateTime value makes
				// this cast throw.
				return (System.DateTime)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.ReportDate);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.ReportDate, value);
			}
		}
		
		public object AgeDeriveAndSubscribe(ISubscriber reevaluateSubscriber, ISubscriber resubscribeSubscriber)
		{
			// Age is counted in whole days, and TimeSpan.Days truncates toward zero: a ReportDate
			// 3.5 days ago gives 3, and one 1.5 days ahead gives -1. The next statement subscribes
			// reevaluateSubscriber to the ReportDate property, so a change to ReportDate can
			// trigger recomputation.
			object _result = (System.DateTime.Now - ReportDate).Days;
			((IElement)((IFeatured)(AsIObject())).Properties["ReportDate"]).SubscribeToValue(reevaluateSubscriber);
			// The int result is returned boxed as object to match the return type.
			return _result;
		}	
		/// <summary>
		/// 8ca22c6d-6b89-44a2-86cc-0af7179794bb
		/// </summary>
		[UmlElement(Id="8ca22c6d-6b89-44a2-86cc-0af7179794bb", Index=5)]
		[UmlMetaAttribute("initialValue", "Reported")]
		[System.ComponentModel.Browsable(false)]
		public string Status
		{
			get
			{
				// The attribute declares Reported as the UML initial value. The getter simply
				// returns whatever string the content holds.
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Status);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Status, value);
			}
		}
		/// <summary>
		/// 5ef69cc2-4fe8-4385-bcd4-7b6099a8410e
		/// </summary>
		[UmlElement(Id="5ef69cc2-4fe8-4385-bcd4-7b6099a8410e", Index=4)]
		[System.ComponentModel.Browsable(false)]
		public string SubSystem
		{
			get
			{
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.SubSystem);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.SubSystem, value);
			}
		}
		/// <summary>
		/// d11ff29b-31c7-4e45-aec4-1fd1a9400f33
		/// </summary>
		[UmlElement(Id="d11ff29b-31c7-4e45-aec4-1fd1a9400f33", Index=8)]
		[UmlTaggedValueAttribute("Eco.PMapper", "")]
		[System.ComponentModel.Browsable(false)]
		public TProblemType TypeOfProblem
		{
			get
			{
				// The content must hold a TProblemType for this cast to succeed.
				return (TProblemType)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.TypeOfProblem);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.TypeOfProblem, value);
			}
		}
		/// <summary>
		/// 5c3f2569-be1a-4765-958e-154173e0aa50
		/// </summary>
		[UmlElement(Id="5c3f2569-be1a-4765-958e-154173e0aa50", Index=3)]
		[System.ComponentModel.Browsable(false)]
		public string Priority
		{
			get
			{
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Priority);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Priority, value);
			}
		}
		/// <summary>
		/// 5316a2b4-e325-42e2-80d6-d6853769fa52
		/// </summary>
		[UmlElement(Id="5316a2b4-e325-42e2-80d6-d6853769fa52", Index=2)]
		[System.ComponentModel.Browsable(false)]
		public string Summary
		{
			get
			{
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Summary);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Summary, value);
			}
		}
		/// <summary>
		/// b6d145db-10ef-4961-8581-a9dd3d1268fd
		/// </summary>
		[UmlElement(Id="b6d145db-10ef-4961-8581-a9dd3d1268fd", Index=7)]
		[System.ComponentModel.Browsable(false)]
		public string Description
		{
			get
			{
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Description);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Description, value);
			}
		}
		/// <summary>
		/// 91626bd5-8fe9-4ad9-9458-24067029789b
		/// </summary>
		[UmlElement(Id="91626bd5-8fe9-4ad9-9458-24067029789b", Index=6)]
		[System.ComponentModel.Browsable(false)]
		public System.DateTime HandleDate
		{
			get
			{
				return (System.DateTime)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.HandleDate);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.HandleDate, value);
			}
		}
		/// <summary>
		/// 422c206c-c997-4a2c-968d-d34c76aaf9e8
		/// </summary>
		[UmlElement(Id="422c206c-c997-4a2c-968d-d34c76aaf9e8", Index=1)]
		[System.ComponentModel.Browsable(false)]
		public string Comments
		{
			get
			{
				return (string)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Comments);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Comments, value);
			}
		}
		/// <summary>
		/// c215af11-268c-45b6-8c6f-0f489173db5e
		/// </summary>
		[UmlElement("AssociationEnd", Id="c215af11-268c-45b6-8c6f-0f489173db5e", Index=11)]
		[UmlMetaAttribute("association", typeof(PackageMidevik.TesterTesterReportReports), Index = 0)]
		[UmlMetaAttribute("multiplicity", '1')]
		[System.ComponentModel.Browsable(false)]
		public Tester Tester
		{
			get
			{
				// Tester has multiplicity 1 in the TesterTesterReportReports association, and the
				// opposite end of that association is Tester.Reports.
				return (Tester)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Tester);
			}
			set
			{
				eco_Content.set_MemberByIndex(Eco_LoopbackIndices.Tester, value);
			}
		}
		/// <summary>
		/// 6e03c12a-6885-4bed-b3f6-d99150dbdeae
		/// </summary>
		[UmlElement("AssociationEnd", Id="6e03c12a-6885-4bed-b3f6-d99150dbdeae", Index=10)]
		[UmlMetaAttribute("association", typeof(PackageMidevik.ReportWorksDeveloperDevelopers), Index = 0)]
		[UmlMetaAttribute("multiplicity", "0..*")]
		[System.ComponentModel.Browsable(false)]
		public IDeveloperList Developers
		{
			get
			{
				// Each read wraps the content's list in a new DeveloperListAdapter, so adds and
				// removals made through the wrapper go to the list held by the content. There is
				// no setter, so membership is changed through the returned list.
				return new Developer.DeveloperListAdapter((System.Collections.IList)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Developers));
			}
		}
		/// <summary>
		/// 264f148f-d3c2-4b37-b0f4-8d4a875d0e7a
		/// </summary>
		[UmlElement(Id="264f148f-d3c2-4b37-b0f4-8d4a875d0e7a", Index=0)]
		[UmlTaggedValueAttribute("derived", "True")]
		[UmlTaggedValueAttribute("persistence", "transient")]
		[System.ComponentModel.Browsable(false)]
		public int Age
		{
			get
			{
				// Age is marked derived and transient, and it has no setter. The content supplies
				// its value, which must be an int for the cast to succeed.
				return (int)eco_Content.get_MemberByIndex(Eco_LoopbackIndices.Age);
			}
		}
		
		/// <summary>
		/// Leaves eco_Content null. The accessors dereference that field, so content must be
		/// assigned before any member is used.
		/// </summary>
		public Report()
		{
		}
		/// <summary>
		/// These indices must match the Index values in the UmlElement attributes; the accessors
		/// above pass them to get_MemberByIndex and set_MemberByIndex. Eco_MemberCount is the number
		/// of members, 12, so the valid indices run from 0 to 11.
		/// </summary>
		public class Eco_LoopbackIndices
		{
			public const Byte Eco_FirstMember = 0;
			public const Byte Eco_MemberCount = 12;
			public const Byte Age = 0;
			public const Byte Comments = 1;
			public const Byte Summary = 2;
			public const Byte Priority = 3;
			public const Byte SubSystem = 4;
			public const Byte Status = 5;
			public const Byte HandleDate = 6;
			public const Byte Description = 7;
			public const Byte TypeOfProblem = 8;
			public const Byte ReportDate = 9;
			public const Byte Developers = 10;
			public const Byte Tester = 11;
			
			public Eco_LoopbackIndices()
			{
			}
		}
		/// <summary>
		/// A typed view over an untyped IList, where each member forwards either to Adaptee or to
		/// the base ObjectListAdapter.
		/// </summary>
		public class ReportListAdapter: ObjectListAdapter, IReportList
		{
			
			public ReportListAdapter(System.Collections.IList source)
				: 
				base(source)
			{
			}
			
			public Report this[int index]
			{
				// The getter casts, so an element that is not a Report throws InvalidCastException
				// on read. The setter accepts only a Report because of its parameter type.
				get { return (Report)(Adaptee[index]); }
				set { Adaptee[index] = value; }
			}
			
			/// <summary>
			/// Returns the index that the underlying list reports for the added item.
			/// </summary>
			public int Add(Report value)
			{
				return Adaptee.Add(value);
			}
			
			public bool Contains(Report value)
			{
				return Adaptee.Contains(value);
			}
			
			public int IndexOf(Report value)
			{
				return Adaptee.IndexOf(value);
			}
			
			public void Insert(int index, Report value)
			{
				Adaptee.Insert(index, value);
			}
			
			public void Remove(Report value)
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
