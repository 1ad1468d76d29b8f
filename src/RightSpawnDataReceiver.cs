/*
 * Specializes BaseDataReceiver for RightSpawnData and adds no members of its own.
 */
using UnityEngine;

public class RightSpawnDataReceiver : BaseDataReceiver<RightSpawnData> {
}
