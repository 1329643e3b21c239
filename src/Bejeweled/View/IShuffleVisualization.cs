/*
 * Contract between the shuffle model, ShuffleGroup, and the objects that draw it. A group is
 * connected to its jewel visuals and set to its starting positions. It then moves between
 * BeginMovement and EndMovement, and is finally disconnected. As a worked example, a 4-jewel chain
 * spans 3 movement, 4 landing and 4 win phases.
 */
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
    public interface IShuffleVisualization
    {
        // Returns the full duration of the shuffle move:
        //   (n - 1) Movement Phases
        //   n Landing Phases
        //   n Win Phases
        // where n is the number of jewels in the chain the shuffle is going around.
        float GetShuffleDuration();

        // Connects a shuffle group with its visualization (I.e. the pool of jewel objects)
        void ConnectShuffleGroup(ShuffleGroup shuffleGroup);

        // Disconnects a shuffle group from a visualization, in this case by marking all gems in a visualization as 'offboard' (they are on the model, but not visualized until they are used).
        void DisconnectShuffleGroup(ShuffleGroup shuffleGroup);

        // Sets all of the visual states for shuffle jewels to their starting positions.
        void SetShuffleGroupVisuals(ShuffleGroup shuffleGroup);

        void BeginMovement(ShuffleGroup shuffleGroup);

        // Makes all jewels in this shuffle 'invisible' in preparation for sucking
        void EndMovement(ShuffleGroup shuffleGroup);

        /// <summary>
        /// Returns the jewel object drawn at board cell (x, y).
        /// </summary>
        GameObject GetVisualizationAt(int x, int y);

        /// <summary>
        /// Returns an IBoardEvent, so the direction change can be handled as a board event.
        /// </summary>
        IBoardEvent VisualizeDirectionChange(ShuffleGroup shuffleGroup, ShuffleNode.Direction newDirection);
    }
}
