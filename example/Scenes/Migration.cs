using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The save transfer (scene Migration): issue a code, enter a code to take a save over, wipe the
    /// save. Issuing and entering are hidden on a device that has handed its save over.
    /// </summary>
    static void Migration()
    {
        Cores();
        MainCamera();
        var canvas = Build.Add<Canvas>("UICanvas").transform;
        var migration = Build.Add<DataMigration>("DataMigration", canvas);
        migration.m_InputField = Build.Add<InputField>("CodeInput", canvas);
        migration.m_DisableObjects.Add(Build.Button("SendCode", canvas, migration.SendMigrationCode).gameObject);
        migration.m_DisableObjects.Add(migration.m_InputField.gameObject);
        migration.m_DisableObjects.Add(Build.Button("Authentication", canvas, migration.Authentication).gameObject);
        Build.Button("DeleteData", canvas, migration.DelateData);
    }
}
