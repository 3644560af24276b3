// Stand-in for the game's notification center, outside code that can't be had here: a post calls
// the method of that name on each observer registered for it, with the sender.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	static NotificationCenter defaultCenter = new NotificationCenter();
	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter() { return defaultCenter; }

	public void AddObserver(Component observer, string name)
	{
		if (!observers.ContainsKey(name)) observers[name] = new List<Component>();
		observers[name].Add(observer);
	}

	public void PostNotification(Component sender, string name)
	{
		List<Component> list;
		if (observers.TryGetValue(name, out list))
			foreach (Component observer in list) GameObject.Call(observer, name, sender);
	}
}
