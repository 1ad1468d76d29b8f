/*
 * Holds inspector settings, described by their tooltips, for marking a position with a colored
 * sphere or with a line of a set direction and length.
 */
using UnityEngine;

public class PositionPoint : MonoBehaviour {
	[SerializeField,Tooltip("選択時だけ表示する")]
	bool drawSelect;      // 選択時だけ表示
	[SerializeField,Tooltip("球を線に変更する")]
	bool line;            // 球を線にする
	[SerializeField,Tooltip("線の方向")]
	EDirection lineDirection;  // 線の向き
	[SerializeField,Tooltip("色")]
	Color color = Color.red;   // 色
	[SerializeField,Tooltip("球の大きさ")]
	float sphereSize = 0.3f;    // 球のサイズ
	[SerializeField,Tooltip("線の長さ")]
	float lineSize = 12f;       // 線の長さ

	/// <summary>
	/// Vertical maps to down, horizontal to right, and any other value to zero.
	/// </summary>
	private Vector2 LineDirection(EDirection d) {
		switch(d) {
			case EDirection.VERTICAL: return Vector2.down;
			case EDirection.HORIZONTAL: return Vector2.right;
		}
		return Vector2.zero;
	}
}
