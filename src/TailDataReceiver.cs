/*
 * Specializes the generic data receiver for tail data and adds no members of its own.
 */
using UnityEngine;

public class TailDataReceiver : BaseDataReceiver<TailData>
{
}
