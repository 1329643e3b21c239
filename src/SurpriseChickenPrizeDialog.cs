/*
 * Shows a pet prize hidden under an egg. Load fills in the quantity, description and icon, then
 * hides them. A click starts the hatch animation, and Update waits for the animator to reach its
 * done state before revealing the prize and telling the owning SurpriseChickenDialog. Closing is
 * refused until the egg is gone; after that, closing raises OnClosed and destroys the dialog.
 */
using System;
using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Localization;
using Bejeweled.Meta;
using Bejeweled.Sound;
using Bejeweled.Ui;
using UnityEngine;
using UnityEngine.UI;

public class SurpriseChickenPrizeDialog : MonoBehaviour
{
	public event Action<SurpriseChickenPrizeDialog> OnClosed;

	public Text quantityText;
	public Text descriptionText;
	public Image iconImage;
	public GameObject eggGO;
	public Animator eggAnimator;
	public GameObject closeButtonGO;
	public ParticleSystem explosionEffect;

	private bool _animatingHatch = false;
	private SurpriseChickenDialog chickenDialog;
    private DialogSequence _tutorialForTemporalItem;

	public void Load(SurpriseChickenDialog chickenDialog, SurpriseLootDescription surpriseLoot)
	{
		this.chickenDialog = chickenDialog;

		_animatingHatch = false;

		if (surpriseLoot != null)
		{
            var descriptorValues = new Dictionary<string, string>();
            if (surpriseLoot.UseTemporalItem && surpriseLoot.TemporalItem != null)
            {
                // Timed items show a total duration, the item's default duration times the
                // quantity; for example, 3 items of 10 minutes display 30 minutes.
                var timeSpan = surpriseLoot.TemporalItem.DefaultInitialDuration().Multiply(surpriseLoot.ItemQuantity);
                App.Instance.Localizer.UpdateTextWithString(quantityText, App.Instance.Localizer.GetTimeString(timeSpan, 2));
                descriptorValues["{ITEM_NAME}"] = surpriseLoot.NameSingular();
                App.Instance.Localizer.UpdateTextWithLocalizedString(descriptionText, "SurpriseChickenPrizeDialogDescriptionTemporal", descriptorValues);

                // The tutorial is kept only if it exists and is not complete, and it is started
                // when the close button is pressed.
                if (surpriseLoot.TemporalItem.TutorialSequence != null && !surpriseLoot.TemporalItem.TutorialSequence.IsComplete())
                {
                    _tutorialForTemporalItem = surpriseLoot.TemporalItem.TutorialSequence;
                }
            }
            else
            {
                App.Instance.Localizer.UpdateTextWithString(quantityText, surpriseLoot.ItemQuantity.ToString());

                // Only quantities above 1 use the plural text, so 1 and 0 both take the singular
                // string.
                if (surpriseLoot.ItemQuantity > 1)
                {
                    descriptorValues["{ITEM_NAME}"] = surpriseLoot.NamePlural();
                    App.Instance.Localizer.UpdateTextWithLocalizedString(descriptionText, "SurpriseChickenPrizeDialogDescriptionPlural", descriptorValues);
                }
                else
                {
                    descriptorValues["{ITEM_NAME}"] = surpriseLoot.NameSingular();
                    App.Instance.Localizer.UpdateTextWithLocalizedString(descriptionText, "SurpriseChickenPrizeDialogDescriptionSingular", descriptorValues);
                }
            }

            iconImage.sprite = surpriseLoot.SupplementalSprite;
        }
        else
        {
            // special case: no loot, which gives you 0 treats
            App.Instance.Localizer.UpdateTextWithString(quantityText, 0.ToString());
            // The Image component is disabled here, so the icon stays invisible even after
            // OnEggHatched activates its GameObject.
            iconImage.enabled = false;
        }
		quantityText.gameObject.SetActive(false);
		descriptionText.gameObject.SetActive(false);
		iconImage.gameObject.SetActive(false);
		closeButtonGO.SetActive(false);
	}

	public void OnEggClicked()
	{
		// The flag and the disabled button stop repeat clicks from restarting the hatch.
		if (!_animatingHatch)
		{
			eggAnimator.SetBool("pop", true);
			_animatingHatch = true;
            eggGO.GetComponent<Button>().interactable = false;
		}
    }

	void Update()
	{
		if (_animatingHatch)
		{
			AnimatorStateInfo animatorStateInfo = eggAnimator.GetCurrentAnimatorStateInfo(0);
			// Polls animator layer 0 each frame; the flag is cleared before OnEggHatched so the
			// reveal runs once.
			if (animatorStateInfo.IsName("egg_done"))
			{
				_animatingHatch = false;
				OnEggHatched();
			}
		}
	}

	public void OnEggHatched()
	{
		// A copy of the effect is parented to the dialog, placed at its position with unit scale,
		// and played together with its child systems.
		GameObject explosionGO = (GameObject)GameObject.Instantiate(explosionEffect.gameObject);
		explosionGO.transform.SetParent(transform);
		ParticleSystem explosionEffectSystem = explosionGO.GetComponent<ParticleSystem>();
		explosionEffectSystem.transform.position = transform.position;
		explosionEffectSystem.transform.localScale = Vector3.one;
		explosionEffectSystem.Play(true);

		eggGO.SetActive(false);
		quantityText.gameObject.SetActive(true);
		descriptionText.gameObject.SetActive(true);
		iconImage.gameObject.SetActive(true);
		closeButtonGO.SetActive(true);

        chickenDialog.OnPrizeRevealed();
	}

	public void OnCloseButtonClicked()
	{
        if (_tutorialForTemporalItem != null)
        {
            _tutorialForTemporalItem.Begin("Map");
            _tutorialForTemporalItem = null;
        }

		// While the egg is still shown the prize is unrevealed, so the close is ignored, though
		// the tutorial above has already been started.
		if (eggGO != null && eggGO.activeInHierarchy)
		{
			return;
		}

		if(OnClosed != null)
		{
			OnClosed(this);
		}

		// Listeners are told before the dialog goes; Unity destroys it at the end of the frame.
		GameObject.Destroy(gameObject);
	}
}
