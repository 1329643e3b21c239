/*
 * Serializable progress record for one player, saved as a bundled persistable: per-scene score
 * records and boost-picker choices in two list-backed dictionaries, the highest completed campaign
 * index, and daily-challenge counters. Clone makes a copy whose score records are new objects; the
 * two list conversions move the dictionaries to and from parallel lists around Unity JSON
 * serialization. OnResolve merges the copy sent from this device with the server's copy, keeping
 * maxima for counters and using the last successful save as a baseline for the same-day challenge
 * attempt count.
 */
using UnityEngine; 
using System;
using System.Collections.Generic;
using Bejeweled.Platform;
using Endure;

namespace Bejeweled.Persistence
{
    public class LevelProgressData : BundledPersistable<LevelProgressData> {
        #region LevelScoreData
        [System.Serializable]
        public class LevelScoreData {
            public int HighScore;
            public int StarsEarned;
            public int TotalAttempts;
            public int RepeatsAfterWon;
            public bool BoostPickerShown = false;
            public int Losses = 0;
            public int Wins = 0;
            public float LevelLuck = 0.0f;
        }
#endregion

#region DailyChallengeInfo
        public int DailyChallengeGrandPrizeProgress = 0;
        /// <summary>
        /// Unix time of the latest daily-challenge play; 0 means none recorded.
        /// </summary>
        public long LastDailyChallengePlayDate = 0;
        public int CurrentDailyChallengeAttempts = 0;
        public bool HasCompletedADailyChallenge = false;
        /// <summary>
        /// Unix time set by SetDailyChallengeFUEStartDate; 0 means unset.
        /// </summary>
        public long DailyChallengeFUEStartDate = 0;
#endregion

        /// <summary>
        /// -1 means no campaign level completed yet.
        /// </summary>
        public int HighestLevelCompleted = -1;
        public PersistableStringDictionary BoostPickerMap = new PersistableStringDictionary();
        public PersistableLevelScoreDataDictionary ScoreData = new PersistableLevelScoreDataDictionary();
        public string LastDailyChallengeSceneFilename = String.Empty;

        #region Dirty
        
        public override bool IsPublicSocialData {
            get { return true; }
        }
        #endregion

        #region Resolve
        public override IBundledPersistable Clone () {
            // Each score record is rebuilt below, so changing a record in the clone does not
            // change the original.
            LevelProgressData baseClone = (LevelProgressData)base.Clone();
            baseClone.HighestLevelCompleted = HighestLevelCompleted;

            baseClone.ScoreData = new PersistableLevelScoreDataDictionary();
            foreach( KeyValuePair<string, LevelScoreData> kvp in ScoreData)
            {
                LevelScoreData levelScoreDataClone = new LevelScoreData() {
                    HighScore                       = kvp.Value.HighScore,
                    StarsEarned                     = kvp.Value.StarsEarned,
                    TotalAttempts                   = kvp.Value.TotalAttempts,
                    RepeatsAfterWon                 = kvp.Value.RepeatsAfterWon,
                    BoostPickerShown                = kvp.Value.BoostPickerShown,
                    Losses                          = kvp.Value.Losses,
                    Wins                            = kvp.Value.Wins,
                    LevelLuck                       = kvp.Value.LevelLuck
                };
                baseClone.ScoreData[kvp.Key ]       = levelScoreDataClone;
            }
            baseClone.BoostPickerMap                = BejUtil.ClonePersistableDictionary<PersistableStringDictionary, string>( BoostPickerMap);
            baseClone.LastDailyChallengeSceneFilename = LastDailyChallengeSceneFilename;
            baseClone.DailyChallengeGrandPrizeProgress = DailyChallengeGrandPrizeProgress;
            baseClone.LastDailyChallengePlayDate    = LastDailyChallengePlayDate;
            baseClone.CurrentDailyChallengeAttempts = CurrentDailyChallengeAttempts;
            baseClone.HasCompletedADailyChallenge   = HasCompletedADailyChallenge;
            baseClone.DailyChallengeFUEStartDate    = DailyChallengeFUEStartDate;
            return baseClone;
        }

        public override void ReadDictionariesFromLists () {
            BoostPickerMap.ReadFromLists();
            ScoreData.ReadFromLists();
        }

        public override void WriteDictionariesToLists () {
            BoostPickerMap.WriteToLists();
            ScoreData.WriteToLists();
        }

        public override BundledResolveCallback GetBundledResolveCallback () {
            return OnResolve;
        }

        public static IBundledPersistable OnResolve( IBundledPersistable lastSuccessfulSave, IBundledPersistable dataSent, IBundledPersistable dataOnServer ) {
            LevelProgressData resolvedData = new LevelProgressData();
            LevelProgressData _dataSent = dataSent as LevelProgressData;
            LevelProgressData _dataOnServer = dataOnServer as LevelProgressData;
            LevelProgressData _lastSuccessfulSave = lastSuccessfulSave as LevelProgressData;
            // Campaign progress never moves backward when two devices' copies are merged.
            resolvedData.HighestLevelCompleted = Mathf.Max( _dataSent.HighestLevelCompleted, _dataOnServer.HighestLevelCompleted );

            //the most recent daily challenge state
            if( _dataSent.LastDailyChallengePlayDate > _dataOnServer.LastDailyChallengePlayDate ) {
                // The copy with the later play time supplies all four challenge fields as a set;
                // on equal times the server's copy wins.
                resolvedData.LastDailyChallengePlayDate =     _dataSent.LastDailyChallengePlayDate;
                resolvedData.DailyChallengeGrandPrizeProgress = _dataSent.DailyChallengeGrandPrizeProgress;
                resolvedData.LastDailyChallengeSceneFilename =  _dataSent.LastDailyChallengeSceneFilename;
                resolvedData.DailyChallengeFUEStartDate = _dataSent.DailyChallengeFUEStartDate;
            } 
            else 
            {
                resolvedData.LastDailyChallengePlayDate = _dataOnServer.LastDailyChallengePlayDate;
                resolvedData.DailyChallengeGrandPrizeProgress = _dataOnServer.DailyChallengeGrandPrizeProgress;
                resolvedData.LastDailyChallengeSceneFilename = _dataOnServer.LastDailyChallengeSceneFilename; 
                resolvedData.DailyChallengeFUEStartDate = _dataOnServer.DailyChallengeFUEStartDate;
            }

            //daily challenge attempts
            DateTime now = App.Instance.Platform.TimeOfDayClock.CurrentTime;
            // Only calendar days matter below: all three times are truncated to midnight before
            // comparing.
            DateTime today =                            now.Date;
            DateTime lastSentDay =                      TimeOfDayClock.FromUnixTime( _dataSent.LastDailyChallengePlayDate ).Date;
            DateTime lastServerDay =                    TimeOfDayClock.FromUnixTime( _dataOnServer.LastDailyChallengePlayDate ).Date;
            
            // If neither copy played today, the count starts at 0; if both played today, the
            // server count gets only the attempts made locally since the last successful save,
            // e.g. baseline 2, sent 5, server 4 gives 4 + (5 - 2) = 7, so shared attempts aren't
            // counted twice.
            if( lastSentDay != today && lastServerDay != today ) //neither date is today
            {
                resolvedData.CurrentDailyChallengeAttempts = 0;
            }
            else if( lastSentDay == lastServerDay ) //the same day
            {
                //subtract the difference of previous day so we don't double count these attempts.
                resolvedData.CurrentDailyChallengeAttempts = _dataOnServer.CurrentDailyChallengeAttempts + (_dataSent.CurrentDailyChallengeAttempts - _lastSuccessfulSave.CurrentDailyChallengeAttempts);
            }
            else
            {
                // The days differ and one is today: the later day's count is taken whole, since
                // the other belongs to an earlier day.
                resolvedData.CurrentDailyChallengeAttempts = lastServerDay > lastSentDay ? _dataOnServer.CurrentDailyChallengeAttempts : _dataSent.CurrentDailyChallengeAttempts;
            }

            //player completed DC at some point?
            if(_dataOnServer.HasCompletedADailyChallenge || _dataSent.HasCompletedADailyChallenge)
            {
                // Once either side has it set, it stays set.
                resolvedData.HasCompletedADailyChallenge = true;
            }
            else
            {
                resolvedData.HasCompletedADailyChallenge = false;
            }

            //get all the scenefilenames, and add unique entries to result
            List<string> sceneFileNames = new List<string>();
            // Keys from both sides; a scene present on both is met twice, and the ContainsKey
            // check merges it only the first time.
            sceneFileNames.AddRange( _dataSent.ScoreData.Keys );
            sceneFileNames.AddRange( _dataOnServer.ScoreData.Keys );
            int levelCount = sceneFileNames.Count;
            for (int i = 0; i < levelCount; i++)
            {
                String sceneFileName = sceneFileNames[ i ];
                // Each level is merged only once
                if (!resolvedData.ScoreData.ContainsKey(sceneFileName))
                {
                    // Looks like have sent down a daily challenege that is not up to date in this session, skipping it
                    if ( sceneFileName.Contains ("Challenge_") && sceneFileName != resolvedData.LastDailyChallengeSceneFilename ) 
                    {
                        // Scenes whose name contains "Challenge_" are dropped unless they are the
                        // resolved current challenge.
                        continue;
                    }

                    LevelScoreData levelScoreData = new LevelScoreData();

                    // A side without the scene acts as an all-zero record, so each max simply
                    // takes the other side's value.
                    LevelScoreData _levelScoreDataSent    = _dataSent.ScoreData.ContainsKey(sceneFileName) ? _dataSent.ScoreData[sceneFileName] : new LevelScoreData();
                    LevelScoreData _levelScoreDataOnServer = _dataOnServer.ScoreData.ContainsKey(sceneFileName) ? _dataOnServer.ScoreData[sceneFileName] : new LevelScoreData();

                    // Each counter takes the larger value, not the sum: e.g. 6 attempts sent and 4
                    // on the server give 6.
                    levelScoreData.HighScore = Mathf.Max(_levelScoreDataSent.HighScore, _levelScoreDataOnServer.HighScore);
                    levelScoreData.StarsEarned = Mathf.Max(_levelScoreDataSent.StarsEarned, _levelScoreDataOnServer.StarsEarned);
                    levelScoreData.RepeatsAfterWon = Mathf.Max(_levelScoreDataSent.RepeatsAfterWon, _levelScoreDataOnServer.RepeatsAfterWon);
                    levelScoreData.TotalAttempts = Mathf.Max(_levelScoreDataSent.TotalAttempts, _levelScoreDataOnServer.TotalAttempts);
                    // The shown flag is kept if either side has it.
                    levelScoreData.BoostPickerShown = _levelScoreDataSent.BoostPickerShown | _levelScoreDataOnServer.BoostPickerShown;
                    levelScoreData.Losses = Mathf.Max(_levelScoreDataSent.Losses, _levelScoreDataOnServer.Losses);
                    levelScoreData.Wins = Mathf.Max(_levelScoreDataSent.Wins, _levelScoreDataOnServer.Wins);
                    levelScoreData.LevelLuck = Mathf.Max(_levelScoreDataSent.LevelLuck, _levelScoreDataOnServer.LevelLuck);

                    resolvedData.ScoreData[sceneFileName] = levelScoreData;
                }
            }
            // Sent choices are copied first, then the server's overwrite any entry both sides
            // share.
            resolvedData.BoostPickerMap = new PersistableStringDictionary();
            foreach( KeyValuePair<String, String> cur in _dataSent.BoostPickerMap )
            {
                resolvedData.BoostPickerMap[ cur.Key ] = cur.Value;
            }
            
            //server boost picks take precedence
            foreach( KeyValuePair<String, String> cur in _dataOnServer.BoostPickerMap )
            {
                resolvedData.BoostPickerMap[ cur.Key ] = cur.Value;
            }
            return resolvedData;
        }
        #endregion
    }
}
