/*
 * Refills lives from a stored timestamp. While life is below the maximum, each frame measures the
 * time since the stored refill time, shows a countdown, and adds one life for each whole refill
 * interval that has passed. The stored time then moves forward by exactly those intervals, so
 * leftover seconds carry over. The refill display is hidden when infinite life is on or lives are
 * full, and in the Menu scene the hourglass animation plays every five to ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RefillSystem : MonoBehaviour {

   	public Animator heartBeatAnimator;
   	public Text lifeText;
   	public Text refillTimeText;
   	public GameObject refillHolder;
   	public Animator hourGlassAnimator;

   	DateTime lostLifeTime;
   	int refillTime;
   	int amountOfIntervals;
   	float animTime;

   	void Start(){
   		refillTime = PlayerPrefsManager.GetRefillSeconds();
   		animTime = 5f;
   		ParseDateString();
   	}

   	void Update(){
   		if(PlayerPrefsManager.GetInfiniteLife() != 0){
   			DisableRefillTimer();
   		}

   		animTime -= Time.deltaTime;
   		if(animTime < 0f){
   			if(SceneManager.GetActiveScene ().name == "Menu"){
   				hourGlassAnimator.Play("HourGlassAnim");
   				animTime = UnityEngine.Random.Range(5f, 10f);
   			}
   		}

   		if(PlayerPrefsManager.GetLife() < PlayerPrefsManager.GetMaxLife()){
   			ParseDateString();
   			TimeSpan lifeTime = DateTime.Now - lostLifeTime;
   			try{
   				// Example: refillTime 600 with 1,350 seconds elapsed gives 2 intervals, so two
   				// lives are added and the stored time moves forward 1,200 seconds, leaving 150
   				// seconds toward the next life.
   				amountOfIntervals = Convert.ToInt32(Math.Floor(lifeTime.TotalSeconds / refillTime));
   				int remainingSeconds = refillTime - (int)lifeTime.TotalSeconds;
   				SetTimerText(remainingSeconds);

   				if(amountOfIntervals > 0){
   					PlayerPrefsManager.SetLife(PlayerPrefsManager.GetLife() + amountOfIntervals);
   					StartCoroutine(HeartBeatAnimation());
   					PlayerPrefsManager.SetRefillTime(lostLifeTime.AddSeconds(amountOfIntervals * refillTime).ToString(CultureInfo.InvariantCulture));
   					ParseDateString();
   				}
   			}
   			catch(OverflowException){
   				PlayerPrefsManager.SetLife (PlayerPrefsManager.GetMaxLife ());
   				StartCoroutine(HeartBeatAnimation());
   			}
   		}
   		else{
   			DisableRefillTimer();
   		}
   	}

   	void SetTimerText(int remainingSeconds){
		int Hours = (remainingSeconds / 3600);
		int Minutes = ((remainingSeconds - Hours * 3600) / 60);
		int Seconds = (remainingSeconds - Hours * 3600 - Minutes * 60);

   		refillTimeText.text = LanguageScript.MenuLifeRefillText.Replace ("%H", Hours.ToString ("00")).Replace ("%M", Minutes.ToString ("00")).Replace ("%S", Seconds.ToString ("00"));
   	}

   	IEnumerator HeartBeatAnimation(){
   		lifeText.text = PlayerPrefsManager.GetLife().ToString();
   		heartBeatAnimator.Play("LifeButtonAppear");
   		SoundManager.instance.RefillSound();
   		yield return new WaitForSeconds(.2f);
   	}

   	void DisableRefillTimer(){
   		if(refillHolder.activeSelf){
   			refillHolder.SetActive(false);
   		}
   	}

   	void ParseDateString(){
   		if(PlayerPrefsManager.GetLife() < PlayerPrefsManager.GetMaxLife()){
   			lostLifeTime = DateTime.Parse(PlayerPrefsManager.GetRefillTime(), CultureInfo.InvariantCulture);
   		}
   	}
}
