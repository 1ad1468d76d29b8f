/*
 * Specializes BaseTimeFilterDataReceiver for SkyData and adds no members of its own.
 */
using UnityEngine;

public class SkyDataReceiver : BaseTimeFilterDataReceiver<SkyData> {
}
