/*
 * Contract for flick actions: set up, respond to mouse press and release, run a callback action,
 * and take a power value.
 */
using UnityEngine.Events;

//----------------------------------------------------------------------
//| ¶‚«•¨‚ÌƒAƒNƒVƒ‡ƒ“
//----------------------------------------------------------------------
public interface IFrickAction
{
    void Initialize();
    void MouseButtonAction();
    void MouseButtonUpAction();
    void Action(UnityAction _action);
    void SetPower(int _power);
}
