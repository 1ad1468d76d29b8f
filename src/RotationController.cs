using UnityEngine;

/// <summary>
/// オブジェクトを回転させるコンポーネント
/// </summary>
public class RotationController : MonoBehaviour {

	private Transform m_transform;

	private void Awake() {
		m_transform = transform;
	}
	/// <summary>
	/// 角度指定で回転。引数（軸、角度）
	/// </summary>
	/// <param name="_axis"></param>
	/// <param name="_angle"></param>
	public void Rotate(RotateAxis _axis, float _angle) {
		// Only the chosen axis is replaced. The other axes keep their current local Euler values.
		Vector3 t_angle = m_transform.localEulerAngles;
		switch(_axis) {
		case RotateAxis.X:
			t_angle.x = _angle;
			break;
		case RotateAxis.Y:
			t_angle.y = _angle;
			break;
		case RotateAxis.Z:
			t_angle.z = _angle;
			break;
		}
		m_transform.localRotation = Quaternion.Euler(t_angle);
	}

	/// <summary>
	/// 揺れ回転する。引数（軸、回転速度、回転幅）
	/// </summary>
	/// <param name="_axis"></param>
	/// <param name="_speed"></param>
	/// <param name="_rotationRange"></param>
	public void SinRotate(RotateAxis _axis, float _speed, float _rotationRange) {
		// Swings between -range and +range degrees. For example, a range of 15 covers -15 to 15.
		float t_angle = Mathf.Sin(Time.time * _speed) * _rotationRange;
		Rotate(_axis,t_angle);
	}
}
