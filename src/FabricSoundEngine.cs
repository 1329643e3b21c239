using System;
using Fabric;
using UnityEngine;


/// <summary>
/// Sound engine interface for Fabric
/// </summary>
public class FabricSoundEngine : ISoundEngine
{
    private EventManager EventManager;

    /// <summary>
    /// Public constructor
    /// </summary>
    public FabricSoundEngine()
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    public void Initialize()
    {
        if (FabricManager.IsInitialised())
        {
            EventManager = EventManager.Instance;
        }
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <returns></returns>
    public bool IsInitialized()
    {
        return FabricManager.IsInitialised();
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="finishEventCallback"></param>
    public void RegisterFinishCallback(EventCallback finishEventCallback)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="obj"></param>
    public void RegisterGameObject(GameObject obj)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="targetObject"></param>
    public void PostEvent(string eventName, GameObject targetObject)
    {
        EventManager.PostEvent(eventName, targetObject);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="targetObject"></param>
    public void PostEvent(uint eventName, GameObject targetObject)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="targetObject"></param>
    public void PostEventWithFinishCallback(uint eventID, GameObject targetObject)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void SetRTPCValue(uint key, float value, GameObject targetObject)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void SetRTPCValue(string key, float value, GameObject targetObject)
    {
    }

    public float GetRTPCValue(uint key, GameObject targetObject = null)
    {
        return 0.0f;
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetState(string key, string value)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void SetSwitch(string key, string value, GameObject targetObject)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="aux"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void RouteToAux(uint aux, float value, GameObject targetObject)
    {
    }

    /// <summary>
    /// Suspend the sound engine.
    /// </summary>
    public void EngineSuspend()
    {
    }

    /// <summary>
    /// Unsuspend the sound engine
    /// </summary>
    public void EngineResume()
    {
    }

    /// <summary>
    /// Interface method.
    /// Loads the desired sound bank.
    /// </summary>
    /// <param name="bankName"></param>
    public void LoadSoundBank(string bankName, out uint bankID)
    {
        bankID = 0;
    }

    /// <summary>
    /// Interface method.
    /// Loads a sound bank from memory.
    /// </summary>
    /// <param name="inMemoryBankPtr"></param>
    /// <param name="inMemoryBankSize"></param>
    public void LoadSoundBankFromMemory(IntPtr inMemoryBankPtr, uint inMemoryBankSize, out uint bankID)
    {
        bankID = 0;
    }

    public void LoadDecodeSoundBank(string bankName, bool saveDecodeBank, out uint bankID)
    {
        bankID = 0;
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="bankID"></param>
    public void UnloadSoundBank(uint bankID)
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="bankID"></param>
    /// <param name="inMemoryBankPtr"></param>
    public void UnloadSoundBankFromMemory(uint bankID, IntPtr inMemoryBankPtr)
    {
    }

    public void Mute(bool muteState)
    {
    }
}
