/*
 * Keeps the game's settings, coin count, high score and purchase flags in public fields, and
 * stores them in DataFile.dat under Application.persistentDataPath. SaveData copies every field
 * into a GameData object and serializes it with BinaryFormatter. LoadSavedData reads it back
 * through GameDataBinder. Awake loads, saves at once and stops the screen from sleeping.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;

public class SavingGameData : MonoBehaviour
{
    public static SavingGameData masterGameController;

    public int coinsLeft;
    public int highScore;
    public bool soundIsOn;
    public bool musicIsOn;
    public bool vibrationIsOn;
    public bool second_Pl_Purchased;
    public bool third_Pl_Purchased;
    public bool fourth_Pl_Purchased;
    public bool fifth_Pl_Purchased;
    public bool adsRemovedPurchased;

    public float soundSliderValue;
    public float musicSlidervalue;
    public float vibrationSliderValue;

    void Awake()
    {
        // Loading first means saved values replace the inspector defaults before SaveData rewrites
        // the file; on a first run there is no file, so the defaults are written.
        LoadSavedData();
        SaveData();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void SaveData()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any existing file, so each save holds only the current values.
        FileStream file = File.Create(Application.persistentDataPath + "/DataFile.dat");

        Debug.Log(Application.persistentDataPath);

        GameData data = new GameData();
        {
            data.coinsLeft = coinsLeft;

            data.highScore = highScore;

            data.soundIsOn = soundIsOn;

            data.musicIsOn = musicIsOn;

            data.vibrationIsOn = vibrationIsOn;

            data.second_Pl_Purchased = second_Pl_Purchased;
            data.third_Pl_Purchased = third_Pl_Purchased;
            data.fourth_Pl_Purchased = fourth_Pl_Purchased;
            data.fifth_Pl_Purchased = fifth_Pl_Purchased;

            data.adsRemovedPurchased = adsRemovedPurchased;

            data.soundSliderValue = soundSliderValue;
            data.musicSlidervalue = musicSlidervalue;
            data.vibrationSliderValue = vibrationSliderValue;
        }
        
        bf.Serialize(file, data);
        file.Close();
    }

    /// <summary>
    /// With no file nothing changes, and the fields keep their current values.
    /// </summary>
    public void LoadSavedData()
    {
        if (File.Exists(Application.persistentDataPath + "/DataFile.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder makes the formatter resolve only GameData from the save file.
            bf.Binder = new GameDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/DataFile.dat", FileMode.Open);
            // Deserialize exceptions are not caught here; the using declaration still closes the file.
            GameData data = (GameData) bf.Deserialize(file);
            {
                coinsLeft = data.coinsLeft;

                highScore = data.highScore;

                soundIsOn = data.soundIsOn;

                musicIsOn = data.musicIsOn;

                vibrationIsOn = data.vibrationIsOn;

                second_Pl_Purchased = data.second_Pl_Purchased;
                third_Pl_Purchased = data.third_Pl_Purchased;
                fourth_Pl_Purchased = data.fourth_Pl_Purchased;
                fifth_Pl_Purchased = data.fifth_Pl_Purchased;

                adsRemovedPurchased = data.adsRemovedPurchased;

                soundSliderValue = data.soundSliderValue;
                musicSlidervalue = data.musicSlidervalue;
                vibrationSliderValue = data.vibrationSliderValue;
            }
        }
    }
}

/// <summary>
/// Any type name other than GameData's full name throws SerializationException, which ends
/// deserialization; the assembly name is not checked.
/// </summary>
sealed class GameDataBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(GameData).FullName)
        {
            return typeof(GameData);
        }

        throw new SerializationException("Unexpected type in save file: " + typeName);
    }
}

/// <summary>
/// Mirrors the fields of SavingGameData one for one. A field added there is saved only if it is
/// also added here and to both copy blocks.
/// </summary>
[System.Serializable]
class GameData
{
    public int coinsLeft;
    public int highScore;
    public bool soundIsOn;
    public bool musicIsOn;
    public bool vibrationIsOn;
    public bool second_Pl_Purchased;
    public bool third_Pl_Purchased;
    public bool fourth_Pl_Purchased;
    public bool fifth_Pl_Purchased;
    public bool adsRemovedPurchased;

    public float soundSliderValue;
    public float musicSlidervalue;
    public float vibrationSliderValue;
}
