using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Static notification hub: observers register for a name and, when that name is posted, the method
/// named like the notification runs on them through SendMessage (taking the clNotification or nothing).
/// </summary>
public class clNotificationCenter
{
	#region Private Members

	private static Dictionary<string, List<Component>> pObservers = new Dictionary<string, List<Component>>();

	#endregion

	#region Public Methods

	public static void AddObserver(Component aObserver, string aName)
	{
		List<Component> list;
		if (!pObservers.TryGetValue(aName, out list))
		{
			list = new List<Component>();
			pObservers[aName] = list;
		}
		if (!list.Contains(aObserver))
		{
			list.Add(aObserver);
		}
	}

	public static void RemoveObserver(Component aObserver, string aName)
	{
		List<Component> list;
		if (pObservers.TryGetValue(aName, out list))
		{
			list.Remove(aObserver);
		}
	}

	public static void PostNotification(Component aSender, string aName)
	{
		PostNotification(aSender, aName, null);
	}

	public static void PostNotification(Component aSender, string aName, Hashtable aData)
	{
		List<Component> list;
		if (!pObservers.TryGetValue(aName, out list))
		{
			return;
		}

		clNotification notification = new clNotification(aSender, aName, aData);

		// a copy, so observers may register or unregister while the notification is delivered
		foreach (Component observer in list.ToArray())
		{
			if (observer == null)
			{
				list.Remove(observer);
			}
			else
			{
				observer.SendMessage(aName, notification, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	#endregion
}
