// Stand-in for the model framework's object representation interfaces
// (Borland.Eco.ObjectRepresentation, Borland.Eco.Subscription), which cannot be had.
using System;

namespace Borland.Eco.ObjectRepresentation
{
	public interface IEcoServiceProvider
	{
		object GetEcoService(Type serviceType);
	}

	/// <summary>An object of the space, as the framework sees it.</summary>
	public interface IObject
	{
	}

	public interface IObjectInstance : IObject
	{
	}

	/// <summary>A model object hands out its framework object.</summary>
	public interface IObjectProvider
	{
		IObject AsIObject();
	}

	/// <summary>Something with named members.</summary>
	public interface IFeatured
	{
		IProperties Properties { get; }
	}

	public interface IProperties
	{
		IElement this[string name] { get; }
	}

	/// <summary>One member's value, to which a subscriber can listen.</summary>
	public interface IElement
	{
		/// <summary>The subscriber is told once, at the next change of the value.</summary>
		void SubscribeToValue(Borland.Eco.Subscription.ISubscriber subscriber);
	}
}

namespace Borland.Eco.Subscription
{
	public interface ISubscriber
	{
		void Receive(object sender);
	}
}
