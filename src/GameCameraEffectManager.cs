/*
 * Holds a texture reference; EffectOn and EffectOff have empty bodies.
 */
using UnityEngine;

public class GameCameraEffectManager : MonoBehaviour
{
	public Texture sephia3;

	public void EffectOn()
	{
	}

	public void EffectOff()
	{
	}
}
