/*
 * Applies a sorting layer, chosen from a render layer target and offset, to this object's
 * renderers, or also to its children's, and can set their sorting order. Start records the
 * renderer's current sorting order, applies the inspector settings, then replays any change made
 * through UpdateLayerDetails before Start ran. Only the last such early request is kept.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Bejeweled.View {
	[ExecuteInEditMode]
	public class SetRenderLayer : MonoBehaviour {
		public RenderLayerTarget RenderLayer = RenderLayerTarget.Foreground;
		[Range(-1, 1)]
		public int LayerOffset = 0;
		public bool includeChildren = false;
		int orderInLayer = 0;
		int numericRenderLayer = 0;

		bool _initialized = false;

		/// <summary>
		/// Holds a change requested before Start; Start applies it after the inspector settings, so
		/// the request wins.
		/// </summary>
		bool _pendingLayerChange = false;
		int _pendingOrderInLayer = 0;
		int _pendingLayerOffset = 0;
		RenderLayerTarget _pendingRenderLayer = default(RenderLayerTarget);

		void Start () {
			if (GetComponent<Renderer>() != null) {
				orderInLayer = GetComponent<Renderer>().sortingOrder;
			}

			ResetLayerDetails();

			_initialized = true;

			if (_pendingLayerChange) {
				_pendingLayerChange = false;
				UpdateLayerDetails(_pendingRenderLayer, _pendingLayerOffset, _pendingOrderInLayer);
			}
		}

		/// <summary>
		/// Static buffer shared by all instances; it is cleared before each fill so renderers from
		/// another object are never touched.
		/// </summary>
		static List<Renderer> _renderers = new List<Renderer>();

		void SetGameplayLayer(int layer, RenderLayerTarget renderLayer, int offset, int newOrderInLayer=-1) {
			string sortingLayerName = Constants.GetRenderLayer(layer, renderLayer, offset);
			numericRenderLayer = Constants.GetNumericRenderLayer(layer, renderLayer, offset);

			_renderers.Clear();

			if (includeChildren) {
				gameObject.GetComponentsInChildren<Renderer>(true, _renderers);
			} else {
				gameObject.GetComponents<Renderer>(_renderers);
			}

			for (int i = 0; i < _renderers.Count; i++) {
				Renderer r = _renderers[i];
				
				r.sortingLayerName = sortingLayerName;
				// A value of -1 means keep each renderer's current sorting order.
				if (newOrderInLayer != -1) {
					r.sortingOrder = newOrderInLayer;
				}
			}
		}

		void SetGameplayLayer(int layer) {
			SetGameplayLayer(layer, RenderLayer, LayerOffset);
		}

		public void UpdateLayerDetails(RenderLayerTarget newLayer, int newOffset, int newOrderInLayer=-1) {
			if (!_initialized) {
				_pendingLayerChange = true;
				_pendingRenderLayer = newLayer;
				_pendingLayerOffset = newOffset;
				_pendingOrderInLayer = newOrderInLayer;
			} else {
				SetGameplayLayer(0, newLayer, newOffset, newOrderInLayer);
			}
		}

		public void ResetLayerDetails() {
			SetGameplayLayer(0, RenderLayer, LayerOffset, orderInLayer);
		}

		public int GetNumericRenderLayer() {
			return numericRenderLayer;
		}

		public int GetOrderInLayer() {
			return orderInLayer;
		}
	}
}
