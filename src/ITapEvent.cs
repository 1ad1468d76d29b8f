/*
 * Contract pairing SetEvent, which takes a callback, with a parameterless Event call.
 */
using UnityEngine.Events;

//Àsè‚é“®ì
public interface ITapEvent
{
    void Event();

    void SetEvent(UnityAction _action);
}
