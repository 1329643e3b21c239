/*
 * Defines the contract a sound engine fulfils for game code: starting up and reporting readiness,
 * playing events on game objects, and adjusting parameters, states and switches. It also covers
 * pausing, muting and managing sound banks. A bank is identified by the uint written to the out
 * parameter when it loads, and the unload methods take that ID back. The in-memory unload also
 * takes the original pointer.
 */
using System;
using UnityEngine;

public interface ISoundEngine
{
    void Initialize();

    /// <summary>
    /// Determine whether or not the sound engine has been initialized yet
    /// </summary>
    /// <returns>If the sound engine has successfully been initialized or not</returns>
    bool IsInitialized();

    void RegisterFinishCallback(EventCallback finishEventCallback);

    /// <summary>
    /// Registers an object to the sound engine with it's name and ID
    /// </summary>
    /// <param name="obj">The game object to register to the sound engine</param>
    void RegisterGameObject(GameObject obj);

    /// <summary>
    /// Post an event to the sound engine base
    /// </summary>
    /// <param name="eventName">The name of the event to post from wwise</param>
    void PostEvent(string eventName, GameObject targetObject);

    /// <summary>
    /// Post an event to the sound engine base
    /// </summary>
    /// <param name="eventName">The event ID of the event to post from wwise</param>
    void PostEvent(uint eventName, GameObject targetObject);

    void PostEventWithFinishCallback(uint eventID, GameObject targetObject);

    /// <summary>
    /// The overloads accept the parameter as a numeric ID or as a name.
    /// </summary>
    void SetRTPCValue(uint key, float value, GameObject targetObject);

    void SetRTPCValue(string key, float value, GameObject targetObject);

    /// <summary>
    /// The target object defaults to null, so a value can be read without naming an object.
    /// </summary>
    float GetRTPCValue(uint key, GameObject targetObject = null);

    /// <summary>
    /// Unlike SetSwitch, takes no target object.
    /// </summary>
    void SetState(string key, string value);

    void SetSwitch(string key, string value, GameObject targetObject);

    void RouteToAux(uint aux, float value, GameObject targetObject);

    void EngineSuspend();

    void EngineResume();

    /// <summary>
    /// Load a soundbank by name
    /// </summary>
    /// <param name="bankNames">The name of the bank to load</param>
    void LoadSoundBank(string bankNames, out uint bankID);

    /// <summary>
    /// The bank is given as a native pointer plus a size.
    /// </summary>
    void LoadSoundBankFromMemory(IntPtr inMemoryBankPtr, uint inMemoryBankSize, out uint bankID);

    void LoadDecodeSoundBank(string bankName, bool saveDecodeBank, out uint bankID);

    void UnloadSoundBank(uint bankID);

    void UnloadSoundBankFromMemory(uint bankID, IntPtr inMemoryBankPtr);
    
    void Mute(bool muteState);
}
