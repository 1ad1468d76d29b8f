/*
 * Specializes the generic data receiver for fin data and adds no members of its own.
 */
using UnityEngine;

public class FinDataReceiver : BaseDataReceiver<FinData>
{
}
