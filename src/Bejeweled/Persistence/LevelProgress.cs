/*
 * Tracks a player's level results on top of a shared LevelProgressData record: campaign progress
 * as a single highest-completed index, per-scene score records, boost-picker choices and
 * daily-challenge counters. The win, lose and quit handlers create a scene's record on first use,
 * bump its counters and call OnDataChanged, which flags the record dirty for both local and
 * network saves. Most readers go through GetLevelScoreData, which first swaps an entry scene for
 * the scene chosen in the boost picker, so queries by entry name see the chosen scene's record.
 * When a different daily-challenge scene is played, the previous challenge's record is dropped.
 */
using System;
using System.Collections.Generic;

using Endure;

using UnityEngine;

using Bejeweled.Content;
using Bejeweled.Events;
using Bejeweled.Platform;
using Bejeweled.Meta;

namespace Bejeweled.Persistence
{
    /// <summary>
    /// This is a data structure that is attached to a player to keep track of what levels they have completed.
    /// </summary>
    public class LevelProgress
    {
        public class LuckValue : ILuckValue
        {
            public float PlayerLuck { get; set; }
        }

        /// <summary>
        /// The progress data to read and update 
        /// </summary>
        private LevelProgressData _data = null;

        /// <summary>
        /// Every OnWonLevel call sets this: true when the scene had no positive high score before
        /// that win, false otherwise; nothing else in this class resets it.
        /// </summary>
        public bool lastWinWasFirstTimeWin = false;

        /// <summary>
        /// The record is held by reference, and every mutator below writes straight into it.
        /// </summary>
        public LevelProgress(LevelProgressData data)
        {
            _data = data;
        }

        public LevelProgressData data
        {
            get {return _data; }
        }

        public void Reset()
        {
            // -1 means no campaign level completed, so GetCurrentLevel returns 0 afterwards; the
            // boost-picker map and daily-challenge counters are left as they are.
            _data.HighestLevelCompleted = -1;
            _data.ScoreData.Clear();
            _data.OnDataChanged();
        }

        /// <summary>
        /// Reset all scores
        /// </summary>
        public void ClearScores()
        {
            // Only per-scene records go; HighestLevelCompleted, the boost-picker map and the
            // daily-challenge counters keep their values.
            _data.ScoreData.Clear();
            _data.OnDataChanged();
        }

        /// <summary>
        /// Boost picker result
        /// </summary>
        /// <param name="entrySceneFileName"></param>
        /// <param name="selectedSceneFileName"></param>
        public void OnBoostPickerResult( String entrySceneFileName, String selectedSceneFileName )
        {
            // The entry scene gets a record even if it was never played, so the shown flag has
            // somewhere to live.
            if( !_data.ScoreData.ContainsKey( entrySceneFileName ) )
            {
                _data.ScoreData[ entrySceneFileName ] = new LevelProgressData.LevelScoreData();
            }

            _data.ScoreData[ entrySceneFileName ].BoostPickerShown = true;
            // Overwrites any earlier choice for this entry; from now on GetLevelScoreData resolves
            // the entry name to the chosen scene's record.
            _data.BoostPickerMap[ entrySceneFileName ] = selectedSceneFileName;
            _data.OnDataChanged();
        }
            
        public String GetBoostPickerSceneNameFromEntry( String entry )
        {
            if( _data.BoostPickerMap.ContainsKey( entry ) )
            {
                return _data.BoostPickerMap[ entry ];
            }

            return null;
        }

        public String GetBoostPickerEntryNameFromScene( String sceneName )
        {
            // Reverse lookup by linear scan; if several entries map to the same scene, the first
            // one enumerated is returned, and null when none matches.
            foreach( KeyValuePair<String, String> kvp in _data.BoostPickerMap )
            {
                if( kvp.Value == sceneName )
                {
                    return kvp.Key;
                }
            }

            return null;
        }

        public void OnEnterLevel( LevelDescription levelDescription )
        {
            ISocial preferredSocialNetworkManager = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
        }

        public void OnLoseLevel( string sceneFilename, int index, LevelType levelType )
        {
            // Read before anything is changed, so it reflects the state before this attempt.
            bool hasWonPreviously = HasWonLevel( sceneFilename );
            
            //daily challenge deletes old scores, wins and boost picks every day it resets
            if( levelType == LevelType.DailyChallenge && sceneFilename != _data.LastDailyChallengeSceneFilename )
            {
                // A different challenge scene means the challenge has rolled over: the previous
                // challenge's record is removed and this scene becomes the current one.
                data.ScoreData.Remove( _data.LastDailyChallengeSceneFilename );
                _data.LastDailyChallengeSceneFilename = sceneFilename;
                _data.OnDataChanged();
            }
            
            LevelProgressData.LevelScoreData levelScoreData;
            // TryGetValue leaves the out value null when the key is absent, which the null check
            // below relies on.
            _data.ScoreData.TryGetValue( sceneFilename, out levelScoreData );

            // Initialize a value for this player if we haven't seen one yet with this level
            if( levelScoreData == null )
            {
                levelScoreData = new LevelProgressData.LevelScoreData();
                // Stored under the name passed in, without the boost-picker redirect that the
                // readers apply.
                _data.ScoreData.Add( sceneFilename, levelScoreData );
            }
            
            //increment number of attempts at beating the level and number of losses
            levelScoreData.TotalAttempts++;
            if (hasWonPreviously)
                levelScoreData.RepeatsAfterWon++;
            // A loss adds one attempt and one loss, plus one repeat when the scene already has a
            // positive high score.
            levelScoreData.Losses++;

            // Record the player's luck for this level
            if ( App.Instance.LuckModifier != null )
            {
                // Overwritten, not accumulated: the record keeps only the luck from the latest
                // attempt, and keeps its old value when no luck modifier is set.
                levelScoreData.LevelLuck = App.Instance.LuckModifier.GetLuckValue().PlayerLuck;
            }
            
            //save it!
            _data.OnDataChanged();
        }

        public void OnWonLevel( string sceneFilename, int index, int score, int stars, LevelType levelType )
        {
            bool hasWonPreviously = HasWonLevel( sceneFilename );
            // Example: a scene with high score 0 gives hasWonPreviously false, so this becomes
            // true.
            lastWinWasFirstTimeWin = !hasWonPreviously;

            // Campaign progress only moves forward: winning index 3 with 5 recorded leaves 5;
            // other level types never change it.
            if( levelType == LevelType.Campaign && index > _data.HighestLevelCompleted )
            {
                _data.HighestLevelCompleted = index;
                _data.OnDataChanged();
            }
            else if( levelType == LevelType.DailyChallenge )
            {
                //daily challenge deletes old scores, wins and boost picks every day it resets
                if( sceneFilename != _data.LastDailyChallengeSceneFilename )
                {
                    data.ScoreData.Remove( _data.LastDailyChallengeSceneFilename );
                    _data.LastDailyChallengeSceneFilename = sceneFilename;
                    _data.OnDataChanged();
                }
                
                // Grand-prize progress and the completed flag advance only on the first win of a
                // given challenge scene; replays after a win add nothing.
                if( !hasWonPreviously )
                {
                    SetHasCompletedADailyChallenge(true);
                    AddDailyChallengeProgress();
                }
            }
            
            LevelProgressData.LevelScoreData levelScoreData;
            _data.ScoreData.TryGetValue( sceneFilename, out levelScoreData );

            // Initialize a value for this player if we haven't seen one yet with this level
            if( levelScoreData == null )
            {
                levelScoreData = new LevelProgressData.LevelScoreData();
                _data.ScoreData.Add( sceneFilename, levelScoreData );
            }

            // The high score only rises; a lower score leaves it alone.
            if( score > levelScoreData.HighScore )
            {
                levelScoreData.HighScore = score;
            }

            // Example: 1 star recorded and 3 earned now gives 2 new and stores 3; 3 recorded and 2
            // now gives -1, stores nothing and the event carries -1.
            int newStarsAwarded = stars - levelScoreData.StarsEarned;
            if( newStarsAwarded > 0 )
            {
                levelScoreData.StarsEarned = stars;
            }
            
            // Wins count as attempts too, so a record changed only by these handlers keeps
            // TotalAttempts equal to Wins plus Losses.
            levelScoreData.TotalAttempts++;
            // If this is the player's second or more win, then it's considered a repeat after being won.
            if (hasWonPreviously)
                levelScoreData.RepeatsAfterWon++;
            levelScoreData.Wins++;

            // Record the player's luck for this level
            if ( App.Instance.LuckModifier != null )
            {
                levelScoreData.LevelLuck = App.Instance.LuckModifier.GetLuckValue().PlayerLuck;
            }

            _data.OnDataChanged();

            // Sent after the record has been updated, so listeners reading this object see the new
            // values.
            App.Instance.EventManager.SendEvent<PlayerWonLevel>( new PlayerWonLevel () {
            	LevelKey = sceneFilename,
            	LevelIndex = index,
            	Score = score,
            	Stars = stars,
                PreviouslyWon = hasWonPreviously,
                NewStarsAwarded = newStarsAwarded
            } );
        }
        
        public void OnQuitLevel( string sceneFilename, int index, LevelType levelType )
        {
            // A quit is counted exactly like a loss.
            OnLoseLevel( sceneFilename, index, levelType );
        }
            
        /// <summary>
        /// Determines whether or not this player has ever won this level index
        /// If they haven't won this index then they probably haven't played it
        /// yet...
        /// 	-> Ideally this data structure doesn't know about gameplay
        /// 	specifics... just player progress data... but sometimes we must
        /// 	make gameplay decisions...
        /// </summary>
        /// <returns><c>true</c> if this instance has won level the specified index; otherwise, <c>false</c>.</returns>
        /// <param name="index">Index.</param>
        public bool HasWonLevel( int index )
        {
            // Every index at or below the highest completed counts as won; with the initial -1, no
            // non-negative index does.
            return index <= _data.HighestLevelCompleted;
        }
        
        public bool HasWonLevel(string sceneFilename)
        {
            // A win is inferred from a positive high score, looked up through the boost-picker
            // redirect, so a win that scored 0 would not count.
            return GetHighScoreForLevel(sceneFilename) > 0;
        }
        
        /// <summary>
        /// Whether this daily challenge level, the current one, has been won.
        /// </summary>
        public bool HasWonDailyChallengeLevel(string sceneFilename)
        {
            // A stored win on an older challenge scene does not count; the scene must also be the
            // current challenge.
            return sceneFilename == _data.LastDailyChallengeSceneFilename && HasWonLevel(sceneFilename);
        }

        /// <summary>
        /// The index of the campaign level to play next: the one after the highest completed.
        /// </summary>
        public int GetCurrentLevel()
        {
            // Example: nothing completed (-1) gives 0; index 4 completed gives 5.
            return _data.HighestLevelCompleted + 1;
        }

        public bool HasBoostPickerShown(string sceneFileName)
        {
            // Read by the exact name given, without the boost-picker redirect.
            if(_data.ScoreData.ContainsKey(sceneFileName)) {
                return _data.ScoreData[sceneFileName].BoostPickerShown;
            }
            
            return false;
        }
        
        public int GetHighestLevelCompleted()
        {
            return _data.HighestLevelCompleted;
        }
        
        // Returns the highest level completed for the campaign.
        public int GetHighestLevelCompleted(CampaignList campaign)
        {
            // Walks the campaign in order and stops at the first unwon scene: with scenes 0 and 1
            // won and 2 not, the result is 1 even if 3 is won; none won gives -1, all won gives
            // Count - 1.
            for ( int i = 0; i < campaign.AllLevelDescriptions.Count; i++ )
            {
                LevelDescription ld = campaign.AllLevelDescriptions[ i ];
                
                // Check to see if the current level has been won
                if ( !HasWonLevel( ld.SceneFilename ) )
                {
                    return i - 1;
                }
            }
            
            return campaign.AllLevelDescriptions.Count - 1;
        }
        
        public int GetHighScoreForLevel( string sceneFileName )
        {
            LevelProgressData.LevelScoreData levelScoreData = GetLevelScoreData( sceneFileName );
            
            if( levelScoreData != null )
            {
                return levelScoreData.HighScore;
            }
            
            return 0;
        }
        
        public int GetStarsEarnedForLevel( string sceneFileName )
        {
            LevelProgressData.LevelScoreData levelScoreData = GetLevelScoreData( sceneFileName );
            
            if( levelScoreData != null )
            {
                return levelScoreData.StarsEarned;
            }
            
            return 0;
        }
        
        public int GetTotalStarsEarned()
        {
            int totalStars = 0;
            
            // Sums the stored records directly, so each record counts once under its own key, with
            // no boost-picker redirect.
            foreach( KeyValuePair<String, LevelProgressData.LevelScoreData> kvp in _data.ScoreData )
            {
                LevelProgressData.LevelScoreData levelData = kvp.Value;
                totalStars += levelData.StarsEarned;
            }
            
            return totalStars;
        }
        
        public int GetTotalAttemptsForLevel( string sceneFileName )
        {
            LevelProgressData.LevelScoreData levelScoreData = GetLevelScoreData( sceneFileName );
            
            if( levelScoreData != null )
            {
                return levelScoreData.TotalAttempts;
            }
            
            return 0;
        }
        
        public int GetTotalAttempts()
        {
            int total = 0;
            
            // Same direct sum as the star total, over attempts.
            foreach( KeyValuePair<String, LevelProgressData.LevelScoreData> kvp in _data.ScoreData )
            {
                LevelProgressData.LevelScoreData levelData = kvp.Value;
                total += levelData.TotalAttempts;
            }
            
            return total;
        }

        public int GetRepeatsAfterWonForLevel( string sceneFileName )
        {
            LevelProgressData.LevelScoreData levelScoreData = GetLevelScoreData( sceneFileName );
            
            if( levelScoreData != null )
            {
                return levelScoreData.RepeatsAfterWon;
            }
            
            return 0;
        }

        public int GetDailyChallengeGrandPrizeProgress()
        {
            return _data.DailyChallengeGrandPrizeProgress;
        }

        public int GetDailyChallengeAttempts()
        {
            DateTime lastPlayDate = TimeOfDayClock.FromUnixTime( _data.LastDailyChallengePlayDate ).ToLocalTime();
            // A reset since the last stored play means the stored count belongs to an earlier
            // challenge, so 0 is reported instead.
            return DailyChallengesManager.instance.HasChallengeResetSinceDateTime( lastPlayDate ) ?
                0 : _data.CurrentDailyChallengeAttempts;
        }

        public DateTime? GetDailyChallengeFUEStartDate()
        {
            // 0 is the unset marker and is reported as null.
            if(_data.DailyChallengeFUEStartDate == 0)
            {
                return null;
            }

            return TimeOfDayClock.FromUnixTime(_data.DailyChallengeFUEStartDate);
        }

        public void SetDailyChallengeFUEStartDate()
        {
            DateTime setDate = App.Instance.Platform.TimeOfDayClock.CurrentTime;
            // Stored as Unix time taken from the platform clock.
            _data.DailyChallengeFUEStartDate = TimeOfDayClock.ToUnixTime(setDate);
            _data.OnDataChanged();
        }
        
        public void AddDailyChallengeProgress()
        {
            _data.DailyChallengeGrandPrizeProgress++;
            _data.OnDataChanged();
        }

        public void ResetDailyChallengeProgress()
        {
            _data.DailyChallengeGrandPrizeProgress = 0;
            _data.OnDataChanged();
        }
                
        public void SetLastDailyChallengePlayDate()
        {
            
            DateTime now = App.Instance.Platform.TimeOfDayClock.CurrentTime;
            // Read before the stored time is overwritten below, because the day comparison needs
            // the old value.
            DateTime last = TimeOfDayClock.FromUnixTime( data.LastDailyChallengePlayDate );
            _data.LastDailyChallengePlayDate = TimeOfDayClock.ToUnixTime( now );
            
            // A new calendar day restarts the count at 1 for this play; the same day adds one.
            // Example: two plays today give 2, and the first play tomorrow gives 1.
            if( now.Date != last.Date )
            {
                _data.CurrentDailyChallengeAttempts = 1;
            }
            else
            {
                _data.CurrentDailyChallengeAttempts++;
            }

            _data.OnDataChanged();
        }

        public DateTime GetLastDailyChallengePlayDate()
        {
            return TimeOfDayClock.FromUnixTime(_data.LastDailyChallengePlayDate);
        }

        public void ResetDailyChallenge()
        {
            // Clears the counters and the completed flag, but keeps
            // LastDailyChallengeSceneFilename, the FUE start date and the per-scene records.
            _data.DailyChallengeGrandPrizeProgress = 0;
            _data.LastDailyChallengePlayDate = 0;
            _data.CurrentDailyChallengeAttempts = 0;
            _data.HasCompletedADailyChallenge = false;
            _data.OnDataChanged();
        }

        public void SetHasCompletedADailyChallenge(bool dailyChallengeCompleted)
        {
            // Only an actual change flags the record dirty, so repeated calls don't trigger saves.
            if ( _data.HasCompletedADailyChallenge != dailyChallengeCompleted )
            {
                _data.HasCompletedADailyChallenge = dailyChallengeCompleted;
                _data.OnDataChanged();
            }
        }

        public bool GetHasCompletedADailyChallenge()
        {
            return _data.HasCompletedADailyChallenge;
        }
        
        public int GetLossCount( string sceneFileName )
        {
            LevelProgressData.LevelScoreData levelScoreData = GetLevelScoreData( sceneFileName );
            
            if( levelScoreData != null )
            {
                return levelScoreData.Losses;
            }
            
            return 0;
        }
        
        public int GetWinCount( string sceneFileName )
        {
            LevelProgressData.LevelScoreData levelScoreData = GetLevelScoreData( sceneFileName );
            
            if( levelScoreData != null )
            {
                return levelScoreData.Wins;
            }
            
            return 0;
        }
        
        public float GetLuckForLevel( string sceneFileName )
        {
            LevelProgressData.LevelScoreData levelScoreData = GetLevelScoreData( sceneFileName );
            
            if( levelScoreData != null )
            {
                return levelScoreData.LevelLuck;
            }

            return 0f;
        }
        
        private LevelProgressData.LevelScoreData GetLevelScoreData( string sceneFileName )
        {
            // An entry scene with a recorded boost-picker choice reads the chosen scene's record;
            // any other name is used as is, and null comes back when no record exists.
            String boostedSceneName = GetBoostPickerSceneNameFromEntry( sceneFileName );
            String fileName = boostedSceneName != null ? boostedSceneName : sceneFileName;
            
            if( _data.ScoreData.ContainsKey( fileName ) )
            {
                return _data.ScoreData[ fileName ];
            }
            
            return null;
        }
    }
}
