// Stand-in for Unity's engine (UnityEngine.Events): UnityEvent and UnityAction, runtime listeners only. Not Unity's code; written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine.Events;

public delegate void UnityAction();

public delegate void UnityAction<T0>(T0 arg0);

public abstract class UnityEventBase
{
}

// Listeners run in the order added, over a copy of the list.
public class UnityEvent : UnityEventBase
{
    private readonly List<UnityAction> calls = new();

    public void AddListener(UnityAction call) => calls.Add(call);

    public void RemoveAllListeners() => calls.Clear();

    public void Invoke()
    {
        foreach (UnityAction call in calls.ToArray())
        {
            call();
        }
    }
}

public class UnityEvent<T0> : UnityEventBase
{
    private readonly List<UnityAction<T0>> calls = new();

    public void AddListener(UnityAction<T0> call) => calls.Add(call);

    public void RemoveAllListeners() => calls.Clear();

    public void Invoke(T0 arg0)
    {
        foreach (UnityAction<T0> call in calls.ToArray())
        {
            call(arg0);
        }
    }
}
