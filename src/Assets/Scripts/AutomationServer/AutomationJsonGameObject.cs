/*
 * Builds a serializable snapshot of one Unity GameObject for an automation client: a display name,
 * its text, world position, whether it can be tapped, whether a raycast finds anything at its
 * point, and a texture name. The constructor runs the setters in a fixed order because later ones
 * read fields that earlier ones filled: SetText checks Name, and SetVisible combines RenderInfo
 * with PosX, PosY and PosZ. An exception escaping any setter turns the snapshot into a placeholder
 * named DeadObject, so the request that asked for it does not fail.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Ui;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationJsonGameObject
	{
		/// <summary>
		/// Chosen by SetName from the first matching component; see there for the priority.
		/// </summary>
		public string Name;
		public string Text;
		public bool Visible;
		public float PosX;
		public float PosY;
		public float PosZ;
		public bool Tappable;
		public string Image;
		public string RenderInfo;
		/// <summary>
		/// Not filled by the constructor, so it stays null unless a caller assigns it.
		/// </summary>
		public List<AutomationJsonGameObject> Children;

		/// <summary>
		/// renderInfo is kept as given and later passed to AutomationGameObjectUtils.GetPoint; an
		/// empty value makes the object count as visible.
		/// </summary>
		public AutomationJsonGameObject(GameObject gameObject, string renderInfo)
		{
			try
			{
				// Stored before the setters run so that SetVisible can read it.
				RenderInfo = renderInfo;
				SetName(gameObject);
				SetText(gameObject);
				SetPosition(gameObject);
				SetButtonEnabled(gameObject);
				SetVisible(gameObject);
				SetImage(gameObject);
			}
			catch (Exception)
			{
				// Replaces whatever the setters had filled so the object still serializes;
				// Visible, Image and Children are not reset here.
				Name = "DeadObject";
				Text = string.Empty;
				RenderInfo = string.Empty;
				PosX = 0;
				PosY = 0;
				PosZ = 0;
				Tappable = false;
			}
		}

		/// <summary>
		/// Picks the name from the first component found, in this order: AutomationFindable's
		/// AutomationId, then the recipe widget, recipe icon, ingredient item, boost button and
		/// ingredient inventory, each appending a suffix to the GameObject name, else the trimmed
		/// GameObject name. For example, an object named Icon with a RecipeIcon whose Boost key is
		/// K gets Icon_K, and plain Icon when Boost is null.
		/// </summary>
		private void SetName(GameObject gameObject)
		{
			if (gameObject.GetComponent<AutomationFindable>() != null)
			{
				Name = gameObject.GetComponent<AutomationFindable>().AutomationId;
			}
			else if (gameObject.GetComponent<SelectARecipeWidget>() != null)
			{
				var widget = gameObject.GetComponent<SelectARecipeWidget>();
				Name = gameObject.name + "_" + widget.Recipe.Name();
			}
			else if (gameObject.GetComponent<RecipeIcon>() != null)
			{
				var widget = gameObject.GetComponent<RecipeIcon>();
				var recipeName = widget.Boost != null ? ("_" + widget.Boost._Key) : string.Empty;
				Name = gameObject.name + recipeName;
			}
			else if (gameObject.GetComponent<IngredientItemWidget>() != null)
			{
				var widget = gameObject.GetComponent<IngredientItemWidget>();
				var ingredientName = widget.Item != null ? ("_" + widget.Item.NameSingular()) : string.Empty;
				Name = gameObject.name + ingredientName;
			}
			else if (gameObject.GetComponent<UIButtonBoost>() != null)
			{
				var widget = gameObject.GetComponent<UIButtonBoost>();
				var buttonBoostName = widget.Boost != null ? ("_" + widget.Boost.name) : string.Empty;
				Name = gameObject.name + buttonBoostName;
			}
			else if (gameObject.GetComponent<IngredientInventoryWidget>() != null)
			{
				var widget = gameObject.GetComponent<IngredientInventoryWidget>();
				// Unlike the branches above, icon and texture are read directly; if either is null
				// the exception reaches the constructor's catch and the object becomes DeadObject.
				var iconName = "_" + widget.icon.mainTexture.name;
				Name = gameObject.name + iconName;
			}
			else
			{
				// Only this fallback trims trailing whitespace; the suffixed names keep the
				// GameObject name as is.
				Name = gameObject.name.TrimEnd();
			}
		}

		private void SetPosition(GameObject gameObject)
		{
			if (gameObject.transform != null)
			{
				PosX = gameObject.transform.position.x;
				PosY = gameObject.transform.position.y;
				PosZ = gameObject.transform.position.z;
			}
		}

		/// <summary>
		/// Takes the text of the first text component present, checking uGUI Text, TextMesh,
		/// UILabel and TextMeshProUGUI in that order, and falls back to an empty string.
		/// </summary>
		private void SetText(GameObject gameObject)
		{
			try
			{
				if (gameObject.GetComponent<Text>() != null)
				{
					Text = gameObject.GetComponent<Text>().text;
				}
				else if (gameObject.GetComponent<TextMesh>() != null)
				{
					Text = gameObject.GetComponent<TextMesh>().text;
				}
				else if (gameObject.GetComponent<UILabel>() != null)
				{
					Text = gameObject.GetComponent<UILabel>().text;
				}
				else if (gameObject.GetComponent<TMPro.TextMeshProUGUI>() != null)
				{
					Text = gameObject.GetComponent<TMPro.TextMeshProUGUI>().text;
				}
				else
				{
					Text = string.Empty;
				}

				//Get the clipboard data for the Error Dialog
				if (Name.StartsWith("ErrorDialog"))
				{
					// Depends on SetName having run; a null Name throws and the catch below
					// empties Text. Clipboard text, when present, is appended after a newline, so
					// text A with clipboard B becomes A\nB.
					var clipboardText = Bejeweled.App.Instance.PlugIns.GetTextFromClipboard();
					Text = string.IsNullOrEmpty(clipboardText) ? Text : Text + "\n" + clipboardText;
				}
			}
			catch (Exception)
			{
				// Any failure here, including the clipboard call, yields empty text instead of
				// reaching the constructor's catch.
				Text = string.Empty;
			}
		}

		/// <summary>
		/// Treats the object as visible when there is no render info or no active EventSystem,
		/// since no raycast can be made. Otherwise GetPoint turns RenderInfo and the stored
		/// position into a pointer position, where null means not visible. A raycast through every
		/// raycaster then runs at that point, and any hit counts as visible, whether or not it is
		/// this object. With no hit, an object carrying a BoxCollider still counts as visible.
		/// </summary>
		private void SetVisible(GameObject gameObject)
		{
			if (string.IsNullOrEmpty(RenderInfo) || EventSystem.current == null)
			{
				Visible = true;
				return;
			}

			var point = AutomationGameObjectUtils.GetPoint(RenderInfo, PosX, PosY, PosZ);
			if (point == null)
			{
				Visible = false;
				return;
			}

			var pointerEventData = new PointerEventData(EventSystem.current);
			pointerEventData.position = point.Value;
			// -1 is the pointer id Unity's input modules use for the left mouse button.
			pointerEventData.pointerId = -1;
			pointerEventData.pressPosition = point.Value;
			var raycastList = new List<RaycastResult>();
			EventSystem.current.RaycastAll(pointerEventData, raycastList);

			if (raycastList.Count > 0)
			{
				Visible = true;
			}
			else if (gameObject.GetComponent<BoxCollider>() != null)
			{
				Visible = true;
			}
			else
			{
				Visible = false;
			}
		}

		private void SetButtonEnabled(GameObject gameObject)
		{
			// Objects without a Button count as tappable; with one, the component's enabled flag
			// decides, so a Button that is enabled but not interactable still reports tappable.
			Tappable = gameObject.GetComponent<Button>() == null || gameObject.GetComponent<Button>().enabled;
		}

		/// <summary>
		/// RawImage wins over Image when both exist; a missing texture leaves the empty string that
		/// was set first.
		/// </summary>
		private void SetImage(GameObject gameOjbect)
		{
			Image = string.Empty;

			if (gameOjbect.GetComponent<RawImage>() != null)
			{
				var rawImageComponent = gameOjbect.GetComponent<RawImage>();
				Image = rawImageComponent.texture != null ? rawImageComponent.texture.name : string.Empty;
			}
			else if (gameOjbect.GetComponent<Image>() != null)
			{
				var imageComponent = gameOjbect.GetComponent<Image>();
				Image = imageComponent.mainTexture != null ? imageComponent.mainTexture.name : string.Empty;
			}
		}
	}
}
