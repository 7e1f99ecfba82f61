using UnityEngine;

/// <summary>
/// GlowColorAnimation class.
/// This script is used to make the ring color animates between two colors using shader values
/// It changes the _GlowColorMult shader value.
/// </summary>
public class GlowColorAnimation : MonoBehaviour {

    public Color colorA; // First of the colors between we'll animate
    public Color colorB; // Second of the colours between we'll animate
    public float speed; // Speed of the color change

    public Material glowMaterial; // Use this material to change the shader's property

	void Update () {
        // Sets the color using a Lerp (linear interpolator between two values)
        Color tmpcolor = Color.Lerp(colorA, colorB, Mathf.PingPong(Time.time * speed, 1));
        glowMaterial.SetColor("_GlowColorMult", tmpcolor);
    }
}
