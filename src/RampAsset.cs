/*
 * Asset holding gradient ramp settings, creatable from Unity's Create menu.
 */
using UnityEngine;

[CreateAssetMenu]
public class RampAsset : ScriptableObject
{

	public bool up;
	public Gradient gradient = new Gradient();
	public int size = 16;
	public bool overwriteExisting = true;



}
