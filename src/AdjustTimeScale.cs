/*
 * Lets the mouse scroll wheel raise or lower Time.timeScale in 0.1 steps, keeps the physics step
 * proportional, shows the rounded value on an attached TextMeshPro label if there is one, and
 * restores normal speed on quit.
 */
using System;
using UnityEngine;
using TMPro;

public class AdjustTimeScale : MonoBehaviour
{
	private TextMeshProUGUI textMesh;
	// Start is called before the first frame update
	void Start()
	{
		textMesh = GetComponent<TextMeshProUGUI>();
	}

	// Update is called once per frame
	void Update()
	{
		
		if (Input.GetAxis("Mouse ScrollWheel") > 0f)
		{
	
			// Stepping up only while below 1 caps the scale near 1, and stepping down only from
			// 0.2 keeps it above zero: 0.2 minus 0.1 gives about 0.1, which then fails the check.
			if (Time.timeScale < 1)
				Time.timeScale += .1f;
			// fixedDeltaTime follows timeScale so physics runs the same steps per game second as
			// the 0.02 default; at 0.5 it becomes 0.01.
			Time.fixedDeltaTime = Time.timeScale * .02f;
			if (textMesh != null)
				textMesh.text = "Time Scale : " + Math.Round(Time.timeScale,2);
		}
		else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
		{
			if (Time.timeScale >= .2f)
			Time.timeScale -= .1f;
			Time.fixedDeltaTime = Time.timeScale * .02f;
			if (textMesh != null)
				textMesh.text = "Time Scale : " + Math.Round(Time.timeScale,2);
		}
	}

	void OnApplicationQuit()
	{
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f;
	}
}
