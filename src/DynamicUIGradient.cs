/*
 * Builds a one-pixel-wide texture with one pixel per color, wraps it in a sprite, and shows it
 * through an Image and/or SpriteRenderer on the same object. ScrollTo and SetColors only write
 * pending colors into _currentColors. LateUpdate copies any changes into _updatedColors and
 * re-colors the texture at most once per frame. ScrollTo blends the two states around a normalized
 * position. When enabled, the animation drives ScrollTo from 0 to 1. Awake allocates the color
 * arrays, so it must run before ScrollTo or SetColors.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;


[System.Serializable]
public class GradientState
{
	public Color[] colorsTopToBottom;
	public float relativePosition;
}


/**
 * Generates the color gradient programmatically.
 */ 
public class DynamicUIGradient : MonoBehaviour
{
	/// <summary>
	/// Ordered by ascending relativePosition; ScrollTo needs at least two entries and each must
	/// hold colorsToUse colors.
	/// </summary>
	public GradientState[] states;
	
	[Range(2, 4)]
	[SerializeField]
	private int colorsToUse = 3;

	[SerializeField] private bool animateOverTime;
	[SerializeField] private float animationDuration;

	private SpriteRenderer _renderer;
	private Image _image;

	private Sprite _gradientSprite;

	private Color[] _currentColors;
	private Color[] _updatedColors;

	/// <summary>
	/// -1 means the count has not been read yet; the first ScrollTo caches it, so later resizing of
	/// states goes unseen.
	/// </summary>
	int _stateCount = -1;
	float _elapsedTime;

	private Queue<Sprite> _sprites = new Queue<Sprite>();

	private void Awake()
	{
		// Null when there is no renderer or it is not a SpriteRenderer; UpdateColors then skips
		// it.
		_renderer = GetComponent<Renderer>() as SpriteRenderer;
		_image = GetComponent<Image>();

		_currentColors = new Color[colorsToUse];
		_updatedColors = new Color[colorsToUse];

		CreateDynamicUIGradientSpriteAndTexture();
	}

	private void Start()
	{
		if(animateOverTime)
		{
			StartCoroutine(AnimateCoroutine());
		}
	}

	private void OnDestroy()
	{
		// Pre-emptive cleanup of assets we instantiated.
		Destroy(_gradientSprite.texture);
		Destroy(_gradientSprite);

		foreach(Sprite sprite in _sprites)
		{
			Destroy(sprite.texture);
			Destroy(sprite);
		}
	}

	private IEnumerator AnimateCoroutine()
	{
		// Because _elapsedTime is never reset, a restarted coroutine finishes at once.
		while(_elapsedTime < animationDuration)
		{
			_elapsedTime += Time.deltaTime;

			ScrollTo(_elapsedTime / animationDuration);

			yield return null;
		}

		// Lands exactly on the final state even if the last frame overshot.
		ScrollTo(1f);
	}

	public void ScrollTo(float normalizedScrollPosition)
	{
		if(_stateCount < 0)
		{
			// Circumvent execution order issue with LevelBackgroundController
			_stateCount = states.Length;
		}

		if(_stateCount < 2)
		{
			Debug.LogError("Cannot scroll gradient, not enough states");
			return;
		}

		GradientState lowerState = states[0];
		GradientState upperState = states[1];

		// Walks forward while each state's position is at or below the target. States 0, 0.5, 1
		// with target 0.7 pick the pair 0.5/1, giving alpha 0.4. Target 0.3 breaks at once and
		// keeps the pair 0/0.5, giving alpha 0.6.
		for(int i = 1; i < _stateCount - 1; i++)
		{
			if(states[i].relativePosition > normalizedScrollPosition)
			{
				break;
			}

			lowerState = states[i];
			upperState = states[i + 1];
		}

		float transitionLerpAlpha
			= (normalizedScrollPosition - lowerState.relativePosition)
			/ (upperState.relativePosition - lowerState.relativePosition);

		for(int i = 0; i < colorsToUse; i++)
		{
			// Color.Lerp clamps alpha to [0,1], so positions past either end hold the edge colors.
			_currentColors[i] = Color.Lerp(
				lowerState.colorsTopToBottom[i],
				upperState.colorsTopToBottom[i],
				transitionLerpAlpha);
		}
	}
	
	void LateUpdate()
	{
		bool hasDiff = false;

		for(int i = 0; i < colorsToUse; i++)
		{
			// Note that this does not short circuit
			if(_updatedColors[i] != _currentColors[i])
			{
				_updatedColors[i] = _currentColors[i];
				hasDiff = true;
			}
		}

		if(hasDiff)
		{
			UpdateColors(_updatedColors);
		}
	}

	public void SetColors(Color[] colors)
	{
		if(colors.Length != colorsToUse)
		{
			Debug.LogError("Wrong number of colors passed to SetColors");
			return;
		}

		System.Array.Copy(colors, _currentColors, colorsToUse);
	}

	private void UpdateColors(Color[] colors)
	{
		// Rotates the queue so the current sprite goes to the back and the next one comes out.
		_sprites.Enqueue(_gradientSprite);

		_gradientSprite = _sprites.Dequeue();

		ColorTexture(colors, _gradientSprite.texture);

		// It's okay for both of these ifs to trigger
		if(_image != null && _image.sprite != _gradientSprite)
		{
			_image.sprite = _gradientSprite;
		}
		if(_renderer != null && _renderer.sprite != _gradientSprite)
		{
			_renderer.sprite = _gradientSprite;
		}
	}

	private void CreateDynamicUIGradientSpriteAndTexture()
	{
		for(int i = 0, iterations = 1; i < iterations; i++)
		{
			// Width 1, height colorsToUse; the sprite rect covers the whole texture with a
			// centered pivot.
			Texture2D gradientTexture = new Texture2D(1, colorsToUse);
			gradientTexture.wrapMode = TextureWrapMode.Clamp;

			gradientTexture.name = "Custom Gradient Texture";

			Sprite gradientSprite = Sprite.Create(
				gradientTexture,
				new Rect(0, 0, 1, colorsToUse),
				Vector2.one / 2f
			);

			gradientSprite.name = "Custom Gradient Sprite";

			_sprites.Enqueue(gradientSprite);
		}

		_gradientSprite = _sprites.Dequeue();
	}

	private void ColorTexture(Color[] colors, Texture2D gradientTexture)
	{
		if(gradientTexture != null)
		{
			for(int i = 0; i < colorsToUse; i++)
			{
				// Texture row 0 is the bottom, so the index is reversed. With 3 colors, colors[0]
				// lands in row 2 at the top.
				gradientTexture.SetPixel(0, i, colors[colorsToUse - 1 - i]);
			}

			gradientTexture.Apply();
		}
	}
}
