/*
 * Opens the store by calling a static Open method on a Java class through Unity's Android bridge,
 * passing no arguments.
 */
using UnityEngine;
/// <summary>
/// ƒƒ{ƒXƒgƒAƒ‰ƒCƒuƒ‰ƒŠ‚ğg‚Á‚½ŠJ•ú‚Ì‚Ü‚ÜƒRƒeƒJƒŒ•ÏX‚Ì‚½‚ß‚Ìƒ‰ƒCƒuƒ‰ƒŠ
/// </summary>
public class UniStoreOpener 
{
	private const string	itunesAppId	= "YOUR_ITUNES_APP_ID";
	
	public static void OpenStore(){
		// [± AndroidJavaClassC—pAAndroidJavaObjectçC—pA
		// [± AndroidJavaProxy‡¬pAAndroidJavaRunnablest—pA
		AndroidJavaObject storeOpener = new AndroidJavaClass( "jp.ne.donuts.storeopener.StoreOpener" );
		storeOpener.CallStatic( "Open" );
	}
}
