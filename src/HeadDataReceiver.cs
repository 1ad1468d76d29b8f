/*
 * Specializes the generic data receiver for head data and adds no members of its own.
 */
using UnityEngine;

public class HeadDataReceiver : BaseDataReceiver<HeadData>
{
}
