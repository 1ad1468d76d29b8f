/*
 * Specializes the generic data receiver for body data and adds no members of its own.
 */
using UnityEngine;

public class BodyDataReceiver : BaseDataReceiver<BodyData>
{
}
