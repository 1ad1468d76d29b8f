/*
 * Specializes the generic data receiver for foot data and adds no members of its own.
 */
using UnityEngine;

public class FootDataReceiver : BaseDataReceiver<FootData>
{
}
