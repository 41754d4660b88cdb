using UnityEngine;
using System;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {
	//set in inspector
	private float timer;
	private float timerMax;
	public Image timerImg;
	public GameManager gm;
	public Text timerText;
	public Animator timerBGAnimator;
	public Animator timerImgAnimator;
	
	private bool running;
	
	//thresholds
	private float timerLowTimeThreshold;
	private float timerMediumTimeThreshold;
	private Color timerLowTimeColor;
	private Color timerMediumTimeColor;
	private Color timerNormalColor;
	private DateTime pauseTime;
	
	//pulse keeper
	private bool pulseFlag;
	private int lastPulsedSecond;

	// Use this for initialization
	void Start () {
		lastPulsedSecond = 0;

		// With a 60-second game, the medium colour starts at 24 seconds and the low colour at 6.
		timerMediumTimeThreshold = PlayerPrefsManager.GetGameTime() * 4.0f / 10.0f;
		timerLowTimeThreshold = PlayerPrefsManager.GetGameTime() / 10.0f;
		
		timerLowTimeColor = new Color(240.0f / 255.0f, 61.0f / 255.0f, 75.0f / 255.0f);
		timerMediumTimeColor = new Color(252.0f / 255.0f, 173.0f / 255.0f, 110.0f / 255.0f);
		timerNormalColor = new Color(145.0f / 255.0f, 211.0f / 255.0f, 51.0f / 255.0f);

		StopTimer();
	}
	
	// Update is called once per frame
	void Update () {
		// GameOver is called once, because running is cleared before the call.
		if(running) {
			timer -= Time.deltaTime;
			if(timer <= 0) {
				running = false;
				gm.GameOver();
			}
			SetText();
		}
	}
	
	/// <summary>
	/// Starts the timer.
	/// </summary>
	public void StartTimer() {
		running = true;
	}
	
	/// <summary>
	/// Stops the timer.
	/// </summary>
	public void StopTimer() {
		running = false;
	}
	
	/// <summary>
	/// Sets the timer.
	/// </summary>
	/// <param name="val">Value.</param>
	public void SetTimer(float val) {
		timerMax = val;
		timer = val;
		this.SetText();
	}
	
	/// <summary>
	/// Resets the timer.
	/// </summary>
	public void ResetTimer() {
		timer = timerMax;
		running = false;
	}
	
	/// <summary>
	/// Sets the text.
	/// </summary>
	public void SetText() {
		
		int roundedTime = Mathf.Max(0, Mathf.RoundToInt(timer));
		timerText.text = roundedTime.ToString();
		// Fill ratio of remaining to total time; divides by timerMax, so SetTimer must set it to a
		// nonzero value first.
		timerImg.fillAmount = Mathf.Max(0,timer / timerMax);


		if (roundedTime <= timerLowTimeThreshold) {
			// Pulses once per whole second while time is low, since the rounded value changes once
			// a second.
			if(lastPulsedSecond != roundedTime)
			{
				lastPulsedSecond = roundedTime;
				this.Pulse();
			}
			timerText.color = timerLowTimeColor;
			timerImg.color = timerLowTimeColor;

		} else if(roundedTime <= timerMediumTimeThreshold) {
			timerText.color = timerMediumTimeColor;
			timerImg.color = timerMediumTimeColor;
			// Pulses only once on entering the medium band, and pulseFlag is never cleared here.
			if(!pulseFlag) {
				pulseFlag = true;
				this.Pulse();
			}
		} else {
			timerText.color = timerNormalColor;
			timerImg.color = timerNormalColor;
		}
	}

	public void OnApplicationPause(bool paused){

		if(paused){
			// Time spent in the background while the timer runs is subtracted on resume, so the
			// countdown keeps running while the app is suspended.
			this.pauseTime = DateTime.Now;
		}
		else if(running && pauseTime != default(DateTime)){
			var diff = DateTime.Now - this.pauseTime;
			timer -= (float)diff.TotalSeconds;
		}

	}
	private void Pulse(){
		this.timerBGAnimator.Play("TimerPulse");
		this.timerImgAnimator.Play("TimerPulse");	
	}
}
