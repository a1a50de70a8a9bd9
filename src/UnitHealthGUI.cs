/*
 * Scales this object's width to the health fraction of 28 units and shifts it left, so the bar
 * shrinks toward its left edge.
 */
using UnityEngine;

public class UnitHealthGUI : MonoBehaviour {
	
	public GameObject lifeBar;

    public void UpdateLifeBar(float maxHealth, float health) {
        float maxWidth = 28f;
        float width = maxWidth * health / maxHealth;
        Vector3 localPosition = transform.localPosition;
        Vector3 localScale = transform.localScale;

        // Example: health 7 of 14 gives width 14 and x = -7.
        localPosition.x = -(maxWidth - width) / 2;
        localScale.x = width;
        transform.localPosition = localPosition;
        transform.localScale = localScale;
    }
	
}
