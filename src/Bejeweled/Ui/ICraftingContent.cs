/*
 * Contract for a crafting content panel: the intro and outro states tied to it, visibility,
 * opening (handleTransitionTiming defaults to true), closing, and intro and outro completion
 * notices.
 */
namespace Bejeweled.Ui
{
    public interface ICraftingContent
    {
        SelectARecipe.State OutroState { get; set; }

        SelectARecipe.State IntroState { get; set; }

        void SetVisible(bool visible);

        void OpenContent(bool handleTransitionTiming = true);

        void CloseContent();

        void OnIntroComplete();

        void OnOutroComplete();
    }
}
