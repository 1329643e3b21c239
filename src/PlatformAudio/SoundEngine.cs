/*
 * Contract for the audio engine the game drives. It covers lifecycle (initialize, terminate,
 * per-frame RenderUpdate, suspend and resume), posting events on game objects, and RTPC values,
 * states, switches and aux routing. It also covers loading and unloading sound banks by name or
 * from memory, and muting. The load calls return bank IDs through out parameters, and those IDs
 * are what the unload calls take.
 */
using LanroNix.Audio;
using System;
using UnityEngine;

namespace PlatformAudio
{
    public interface SoundEngine
    {
        void Initialize();

        void Terminate();

        void RenderUpdate();

        Boolean IsInitialized();

        void RegisterFinishCallback(EventCallback finishEventCallback);

        void RegisterGameObject(GameObject obj);

        void PostEvent(String eventName, GameObject targetObject);

        void PostEvent(AudioEvent eventName, GameObject targetObject);

        void PostEventWithFinishCallback(AudioEvent eventName, GameObject targetObject);

        void SetRTPCValue(AudioRTPC rtpc, float value, GameObject targetObject);

        void SetRTPCValue(String key, float value, GameObject targetObject);

        /// <summary>
        /// Reads a value by uint key instead of by AudioRTPC or string. targetObject defaults to
        /// null.
        /// </summary>
        float GetRTPCValue(uint key, GameObject targetObject = null);

        void SetState(String key, String value);

        void SetSwitch(String key, String value, GameObject targetObject);

        void RouteToAux(uint aux, float value, GameObject targetObject);

        void EngineSuspend();

        void EngineResume();

        void LoadSoundBank(String bankNames, out uint bankID);

        /// <summary>
        /// A bank loaded from memory is unloaded with the same pointer, through
        /// UnloadSoundBankFromMemory.
        /// </summary>
        void LoadSoundBankFromMemory(IntPtr inMemoryBankPtr, uint inMemoryBankSize, out uint bankID);

        void LoadDecodeSoundBank(String bankName, bool saveDecodeBank, out uint bankID);

        void UnloadSoundBank(uint bankID);

        void UnloadSoundBankFromMemory(uint bankID, IntPtr inMemoryBankPtr);

        void Mute(bool muteState);
    }
}
