/*
 * A boost whose activation only shows a UI object built from PositivePrefab; it ignores the board
 * and the selected cell. Any non-spawner cell can be selected, and CanAct adds nothing to the base
 * check.
 */
using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using System.Collections.Generic;
using UnityEngine.Serialization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Bejeweled.Boost
{
	/// <summary>
	/// Positive Thinking boost effect
	/// </summary>
	public class PositiveThinkingEffect : BoostEffect
	{

        public GameObject PositivePrefab;

        public override int ActiveCellsRequired()
        {
            return 1;
        }

        public override IEnumerable<ModelCell> FilterEligibleCells(IEnumerable<ModelCell> boardCells)
        {
            var cells = new List<ModelCell>();
            foreach (var boardCell in boardCells)
            {
                if ( boardCell.IsSpawner )
                    continue;
                
                cells.Add(boardCell);
            }

            return cells;
        }

        
		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{

            GameObject positiveText = (GameObject)GameObject.Instantiate(PositivePrefab);
            RectTransform imageRT = positiveText.transform as RectTransform;
            // The object is placed under the scene object named "Scaling Canvas". If no object has
            // that name, Find returns null and reading its transform throws.
            imageRT.parent = GameObject.Find("Scaling Canvas").transform;
            // Assigning parent this way keeps the world transform, so anchored position and scale
            // are reset afterwards to centre the object on the canvas at unit size.
            imageRT.anchoredPosition3D = Vector3.zero;
            positiveText.transform.localScale = Vector3.one;

            // unable to call from inside the prefab as we dont seem to have it here..
            positiveText.AddComponent<AutoPlayTarget>();
		}


        public override bool CanAct(ViewBoard board, ViewCell[] cells)
        {
            return base.CanAct(board, cells);
        }

	}
}
