/*
 * Holds a password and salt as serialized Unity asset data, read through two getter-only
 * properties.
 */
using UnityEngine;


/// <summary>
/// AES config.
/// </summary>
public class AESConfig : ScriptableObject
{
	[SerializeField]
	private string password = string.Empty;

	[SerializeField]
	[Tooltip("Must over 8 chars.")]
	private string salt = string.Empty;

	public string Password
	{
		get
		{
			return password;
		}
	}

	public string Salt
	{
		get
		{
			return salt;
		}
	}
}
