// Stand-in for the Android plug-in's event system (namespace UnionAssets.FLE) and its singletons,
// which are not here: named events with listeners that take no argument or a CEvent.
using System;
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public object data;

		public CEvent(object data) { this.data = data; }
	}

	public class EventDispatcher
	{
		List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

		public void addEventListener(string name, Action listener) { listeners.Add(new KeyValuePair<string, Delegate>(name, listener)); }
		public void addEventListener(string name, Action<CEvent> listener) { listeners.Add(new KeyValuePair<string, Delegate>(name, listener)); }
		public void removeEventListener(string name, Action listener) { remove(name, listener); }
		public void removeEventListener(string name, Action<CEvent> listener) { remove(name, listener); }

		void remove(string name, Delegate listener)
		{
			listeners.RemoveAll(l => l.Key == name && l.Value.Equals(listener));
		}

		/// <summary>
		/// Calls the event's listeners; one removed while the event is being dispatched is not
		/// called after that.
		/// </summary>
		public void dispatch(string name, object data = null)
		{
			foreach(KeyValuePair<string, Delegate> l in listeners.ToArray())
			{
				if(l.Key != name || !listeners.Contains(l)) continue;
				if(l.Value is Action a) a();
				else ((Action<CEvent>)l.Value)(new CEvent(data));
			}
		}
	}
}

/// <summary>
/// One instance a type, made when first asked for; nothing here destroys it.
/// </summary>
public class SA_Singleton<T> : UnionAssets.FLE.EventDispatcher where T : SA_Singleton<T>, new()
{
	static T made;

	public static T instance { get { if(made == null) made = new T(); return made; } }
	public static bool IsDestroyed { get { return false; } }
}
