// Stand-in for NGUI (the menu plug-in): EventDelegate, a callback kept in a list such as a tweener's onFinished.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}


	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	// Runs every delegate in the list; a callback may remove itself or others from the list meanwhile.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
			}
			++i;
		}
	}

	// Two delegates are the same when they call the same method on the same object.
	public override bool Equals(object obj)
	{
		EventDelegate del = obj as EventDelegate;
		if (del != null) return Equals(mCallback, del.mCallback);
		Callback call = obj as Callback;
		return call != null && Equals(mCallback, call);
	}

	public override int GetHashCode()
	{
		return mCallback != null ? mCallback.GetHashCode() : 0;
	}
}
