using System;
using UnityEngine;


/// <summary>
/// Sound engine interface for Wwise
/// </summary>
public class WwiseSoundEngine : ISoundEngine
{
    public EventCallback FinishEventCallback;

    /// <summary>
    /// Public constructor
    /// </summary>
    public WwiseSoundEngine()
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    public void Initialize()
    {
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <returns></returns>
    public bool IsInitialized()
    {
        return AkSoundEngine.IsInitialized();
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="finishEventCallback"></param>
    public void RegisterFinishCallback(EventCallback finishEventCallback)
    {
        FinishEventCallback = finishEventCallback;
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="obj"></param>
    public void RegisterGameObject(GameObject obj)
    {
        AkSoundEngine.RegisterGameObj(obj);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="targetObject"></param>
    public void PostEvent(string eventName, GameObject targetObject)
    {
        AkSoundEngine.PostEvent(eventName, targetObject);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="targetObject"></param>
    public void PostEvent(uint eventName, GameObject targetObject)
    {
        AkSoundEngine.PostEvent(eventName, targetObject);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="targetObject"></param>
    public void PostEventWithFinishCallback(uint eventID, GameObject targetObject)
    {
        AkSoundEngine.PostEvent(	eventID,											// Event ID.
                                    targetObject,															// Object. 
                                    (uint)AkCallbackType.AK_EndOfEvent,					// Bitmask: may be a combination of AK_EndOfEvent, AK_EnableGetSourcePlayPosition, AK_MusicSyncUserCue, AK_MusicSyncBeat, AK_MusicSyncBar (see Callback for details, and note that the “End of Event” callback is always enabled).
                                    AudioEventFinished,									// Callback function.
                                    this											// Cookie (reserved to user, returned with the callback function).
                                );
    }

    /// <summary>
    /// Callback for the event finishing
    /// </summary>
    /// <param name="in_cookie"></param>
    /// <param name="in_type"></param>
    /// <param name="in_callbackInfo"></param>
    private void AudioEventFinished(object in_cookie, AkCallbackType in_type, object in_callbackInfo)
    {
        if (FinishEventCallback != null)
        {
            AkCallbackManager.AkEventCallbackInfo info = (AkCallbackManager.AkEventCallbackInfo)in_callbackInfo;
            FinishEventCallback(info.eventID);
        }
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void SetRTPCValue(uint key, float value, GameObject targetObject)
    {
        AkSoundEngine.SetRTPCValue(key, value, targetObject);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void SetRTPCValue(string key, float value, GameObject targetObject)
    {
        AkSoundEngine.SetRTPCValue(key, value, targetObject);
    }

    public float GetRTPCValue(uint key, GameObject targetObject = null)
    {
        float value;
        int ValueType = (targetObject == null) ? (int)AkRTPCValueType.AkRTPCValue_Global : (int)AkRTPCValueType.AkRTPCValue_GameObject;
        AkSoundEngine.GetRTPCValue(key, targetObject, out value, ref ValueType);
        return value;   
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetState(string key, string value)
    {
        AkSoundEngine.SetState(key, value);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void SetSwitch(string key, string value, GameObject targetObject)
    {
        AkSoundEngine.SetSwitch(key, value, targetObject);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="aux"></param>
    /// <param name="value"></param>
    /// <param name="targetObject"></param>
    public void RouteToAux(uint aux, float value, GameObject targetObject)
    {
        AkAuxSendArray Send = new AkAuxSendArray(1);
        Send.Add(aux, value);
        AkSoundEngine.SetGameObjectAuxSendValues(targetObject, Send, Send.m_Count);
    }

    /// <summary>
    /// Suspend the sound engine.
    /// </summary>
    public void EngineSuspend()
    {
        AkSoundEngine.Suspend();
    }

    /// <summary>
    /// Unsuspend the sound engine
    /// </summary>
    public void EngineResume()
    {
        AkSoundEngine.WakeupFromSuspend();
    }

    /// <summary>
    /// Interface method.
    /// Loads the desired sound bank.
    /// </summary>
    /// <param name="bankName"></param>
    public void LoadSoundBank(string bankName, out uint bankID)
    {
        AkSoundEngine.LoadBank(bankName, AkSoundEngine.AK_DEFAULT_POOL_ID, out bankID);
    }

    /// <summary>
    /// Interface method.
    /// Loads a sound bank from memory.
    /// </summary>
    /// <param name="inMemoryBankPtr"></param>
    /// <param name="inMemoryBankSize"></param>
    public void LoadSoundBankFromMemory(IntPtr inMemoryBankPtr, uint inMemoryBankSize, out uint bankID)
    {
        AkSoundEngine.LoadBank(inMemoryBankPtr, inMemoryBankSize, out bankID);
    }

    public void LoadDecodeSoundBank(string bankName, bool saveDecodeBank, out uint bankID)
    {
        AkSoundEngine.LoadAndDecodeBank(bankName, saveDecodeBank, out bankID);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="bankID"></param>
    public void UnloadSoundBank(uint bankID)
    {
        if (bankID == 0)
        {
            return;
        }

        AkSoundEngine.UnloadBank(bankID, IntPtr.Zero);
    }

    /// <summary>
    /// Interface method.
    /// </summary>
    /// <param name="bankID"></param>
    /// <param name="inMemoryBankPtr"></param>
    public void UnloadSoundBankFromMemory(uint bankID, IntPtr inMemoryBankPtr)
    {
        AkSoundEngine.UnloadBank(bankID, inMemoryBankPtr);
    }

    public void Mute(bool muteState)
    {
        AkSoundEngine.SetVolumeThreshold(muteState ? 0 : -96);
    }
}
