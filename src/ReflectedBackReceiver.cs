/*
 * Specializes BaseDataReceiver for ReflectedBackData and adds no members of its own.
 */
using UnityEngine;

public class ReflectedBackReceiver : BaseDataReceiver<ReflectedBackData> {
}
