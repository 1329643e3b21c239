/*
 * Turns the constellations HUD on when the scene starts, showing it with Show(false) and
 * unblocking the UI, and turns it off again when the object is destroyed.
 */
using UnityEngine;

public class ConstellationsSceneInitializer : MonoBehaviour
{
    private void Start()
    {
        ConstellationsHUD hud = Hud.Instance.GetOrCreateConstellations();
        Hud.Instance.EnableConstellations( true  );
        hud.Show( false );
        Hud.Instance.BlockUI( false );
    }
	
	private void OnDestroy ()
    {
        Hud.Instance.EnableConstellations( false  );
	}
}
