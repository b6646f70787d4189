/*
 * Runs the player's timed power-ups in two slots and, separately, raises the player's run speed on
 * a timer. SetPowerUp either puts a pickup into a free slot or refreshes the slot that already
 * holds it. callingPowers or callingSecondPowers then applies the effect, shows the HUD icon and
 * starts PowerReset or PowerResetSEC, which later undoes the effect and empties the slot.
 * Meanwhile Repeate or RepeateSecondPower drains that slot's bar once a second. SetPowers derives
 * the durations from store counts and widens the random interval that ManagePowerRoutine uses to
 * raise generatePower, while SpeedBoost re-arms itself until playerRunSpeed reaches 75.
 */
using UnityEngine; 
using System;
using System.Collections;

public class PowerUpManager : MonoBehaviour {
    /// <summary>
    /// none marks an empty slot in CurrntPower or CurrentPower2.
    /// </summary>
    public enum PowerState {
		    none	,
	    	magnet 	,
	    	invisiblity,
            medikit,
            CoinDubler,
            nxMultiplyer,
            jumboCoin,
            BoostPowerup,
            DubleJump
	};
	
    /// <summary>
    /// Slot one, which PowerReset sets back to none. SetPowerUp never assigns a power to one slot
    /// while the other slot holds it.
    /// </summary>
    public PowerState CurrntPower;
    public PowerState CurrentPower2;
    public int UpdatedVal=1;
    public int UpdatedValPower;
    public float TerrainGap;
	 public ClickManagerHUD clickmanager;
	
	
    public int CoinPowerCount ;
    public  int DisPowerCount;
    public int MagPowerCount;
    public int ShildPowerCount;
    public int jumboPowerCount;
    public int powerValPrev;
    /// <summary>
    /// Seconds SpeedBoost waits between boosts. Start sets 8 or 9, and ManageRange replaces it once
    /// ForPlayerSpeed enters one of its bands.
    /// </summary>
    public int SpeedDivider;
	
	 /// <summary>
	 /// Durations in seconds. SetPowers overwrites them from store counts, so these initial values
	 /// apply only until it runs.
	 /// </summary>
	 public float PowerTimeCoindubler = 7;
     public float PowerTimeMultiPlyer = 7 ;
     public float PowerTimeMagnet = 7;
     public float PowerTimeSheild = 7;
     public float PowerTimeBoost = 7;
     public float PowerTimeDubleJump = 7;
     public int PowerTimeJumbo = 15;
     /// <summary>
     /// Seconds before the next ManagePowerRoutine cycle. It starts at 7 and is then redrawn
     /// between MinPowerRane and MaxPowerRange.
     /// </summary>
     public float TestValForPowerUp = 7;
     /// <summary>
     /// Bounds of that interval. ManagePowerAppearTime adds largestPowerTime to both.
     /// </summary>
     public float MinPowerRane = 6F;
     public float MaxPowerRange = 15F;
     public bool PlayMagAnimBool;
     /// <summary>
     /// Read by Testfall to pick its band; this class never writes it.
     /// </summary>
     public float speedtest=2.1F;
     /// <summary>
     /// Speed level that rises by 0.1 per boost and selects SpeedDivider's band in ManageRange.
     /// </summary>
     public float ForPlayerSpeed=2.1F;
     public int forSpeed=1;
     private bool speedRes = true;
	 
	 private StoreManagement storeInformation;
	 private GameState gameManager;
	 private bool scoreMultiplierRunning = false;
	 public UILabel scoreMultiplierLabel;
	 
	 public float JumpDec;
	 /// <summary>
	 /// Longest power duration seen so far. It is only ever raised, never lowered.
	 /// </summary>
	 private float largestPowerTime;
	 private PlayerScript playerScript;
    private CoinRot coinRotScript;
    public bool generatePower = false;
    private PlayerTextureChanger PlyerTextChangerScript;
    private GameObject PlyerMesh;
    public Texture boostTexture;

    public bool jumboActivated;
    public Texture DubleJumpTexture;
    /// <summary>
    /// Seconds granted per store level in SetPowers.
    /// </summary>
    private float Startmultiplyer = 3.5F;
    private PlayerEventScript  playerEventScriptReff;
    public GameObject FirstGlowProgressbarIcon;
    public GameObject SecondGlowProgressbarIcon;
    public int PowerTime = 20;
    /// <summary>
    /// Fill of slot one's bar, where 1 is full. Repeate lowers it, and a refresh or an expiry puts
    /// it back to 1.
    /// </summary>
    private float firstBarValue = 1f;
    private float secondBarValue = 1f;
    private TrailRenderer BoostTrailRendere;
    
    public Texture[] CoinTexture = new Texture[3];

    /// <summary>
    /// Caches components found by tag and by name, so each of those objects must exist when Start
    /// runs.
    /// </summary>
    private void Start()
    {
        Startmultiplyer = 3.5F;
        BoostTrailRendere = GameObject.FindGameObjectWithTag("BoostTrailRender").GetComponent<TrailRenderer>();
        PlyerMesh = GameObject.FindGameObjectWithTag("PlayerMeshTag");
        playerEventScriptReff = GameObject.Find("astroboy").GetComponent<PlayerEventScript>();
        PlyerTextChangerScript = PlyerMesh.GetComponent<PlayerTextureChanger>();
        playerScript = GameObject.FindGameObjectWithTag("MyPlayer").GetComponent<PlayerScript>();
        coinRotScript = GameObject.FindGameObjectWithTag("MyPlayer").transform.FindChild("CoinCollector").GetComponent<CoinRot>();
        Time.timeScale = 1.0F;
        gameManager = GameObject.Find("GameManager").GetComponent<GameState>();

        CurrntPower = PowerState.none;
        UpdatedVal = 1;
        // The int form of Range excludes its max, so this gives 0 to 3.
        UpdatedValPower = UnityEngine.Random.Range(0, 4);

        SpeedDivider = UnityEngine.Random.Range(8, 10);
        storeInformation = GameObject.Find("ApplicasaManagement").GetComponent<StoreManagement>();
        // SpeedBoost is started by name so that SpeedBoster can stop it by name. The first power
        // interval uses TestValForPowerUp's starting 7 seconds.
        StartCoroutine("SpeedBoost");
        StartCoroutine("ManagePowerRoutine", TestValForPowerUp);
       
    }
    /// <summary>
    /// Derives each duration from store upgrade counts at 3.5 seconds per level, adding two levels
    /// (one for the multiplier). For example, a magnet count of 0 gives 7 seconds and a count of 2
    /// gives 14; a multiplier count of 0 gives 3.5. Jumbo takes the store value as is. Each call
    /// then shifts the spawn interval again.
    /// </summary>
    public void SetPowers() {
        storeInformation.GetjamboTime();
        PowerTimeCoindubler = (storeInformation.CoinDoublerCount + 2) * Startmultiplyer;
        PowerTimeMagnet= (storeInformation.MagnetCount + 2) * Startmultiplyer;
        PowerTimeMultiPlyer = (storeInformation.DoubleMultiplierCount + 1) * Startmultiplyer;
        PowerTimeSheild = (storeInformation.TornadoPowerCount + 2) * Startmultiplyer;
        PowerTimeBoost = (storeInformation.PowerBoostCount + 2) * Startmultiplyer;
        PowerTimeDubleJump = (storeInformation.DoubleJumpCount + 2) * Startmultiplyer;
        PowerTimeJumbo= storeInformation.PowerJumboCountNew;
        ManagePowerAppearTime();
    }
    
    /// <summary>
    /// Raises largestPowerTime to the longest of the six durations other than double jump, then
    /// adds it to both spawn bounds. This makes every spawn interval longer than each of those
    /// durations. With the default 6 and 15 and a longest duration of 7, the interval becomes 13 to
    /// 22 seconds.
    /// </summary>
    private void ManagePowerAppearTime() {
        if (largestPowerTime < PowerTimeCoindubler)
            largestPowerTime = PowerTimeCoindubler;
        if (largestPowerTime < PowerTimeMagnet)
            largestPowerTime = PowerTimeMagnet;
        if (largestPowerTime < PowerTimeMultiPlyer)
            largestPowerTime = PowerTimeMultiPlyer;
        if (largestPowerTime < PowerTimeSheild)
            largestPowerTime = PowerTimeSheild;
        if (largestPowerTime < PowerTimeBoost)
            largestPowerTime = PowerTimeBoost;
        if (largestPowerTime < PowerTimeJumbo)
            largestPowerTime = PowerTimeJumbo;
        MinPowerRane += largestPowerTime;
        MaxPowerRange += largestPowerTime;
    }
    
    /// <summary>
    /// Below 75, this raises ForPlayerSpeed by 0.1 and run speed by 5 and flags the change. At 75
    /// or more it stops SpeedBoost by name, which halts the instance that SpeedBoost has just
    /// started at its first wait.
    /// </summary>
    void SpeedBoster()
    {
        if (playerScript.playerRunSpeed < 75)
        {

            // Rounded to one decimal, so the sums of 0.1f match ManageRange's bands.
            ForPlayerSpeed=(float)Math.Round(ForPlayerSpeed+0.1f, 1);
            playerScript.playerRunSpeed = playerScript.playerRunSpeed + 5;
            playerScript.TriggerSpeed = true;
            Debug.Log("");
        }
        else
        {
            StopCoroutine("SpeedBoost");
        }
    }
    /// <summary>
    /// One cycle chooses the wait for the current band, waits, starts the next cycle and then
    /// boosts. Trace: 2.1 lies in no band, so the first wait is Start's 8 or 9 seconds. The boost
    /// then makes it 2.2, so the next wait is 110 to 129 seconds.
    /// </summary>
    IEnumerator SpeedBoost()
    {      

        ManageRange();
        yield return new WaitForSeconds(SpeedDivider);
        StartCoroutine("SpeedBoost");
        SpeedBoster();
    }
    
    /// <summary>
    /// Maps ForPlayerSpeed to a wait range, and the int Range excludes its max, so 2.2 to 2.4 gives
    /// 110 to 129. Values outside every band, such as 2.1 or anything above 4.2, leave SpeedDivider
    /// unchanged.
    /// </summary>
    private void ManageRange()
    {
        if (ForPlayerSpeed >= 2.2f && ForPlayerSpeed <= 2.4f)
          SpeedDivider = UnityEngine.Random.Range(110, 130);
        if (ForPlayerSpeed >= 2.5f && ForPlayerSpeed <= 2.9f)
            SpeedDivider = UnityEngine.Random.Range(290, 310);
        if (ForPlayerSpeed >= 3f && ForPlayerSpeed <= 3.5f)
             SpeedDivider = UnityEngine.Random.Range(350, 370);
        if (ForPlayerSpeed >= 3.6f && ForPlayerSpeed <= 4.2f)
            SpeedDivider = UnityEngine.Random.Range(410, 430);
    }
   
    /// <summary>
    /// A pickup already held in a slot refreshes that slot: the bar refills, the drain restarts,
    /// and the effect and timer start over. Otherwise the pickup goes into slot one if it is empty,
    /// then into slot two if that is empty; when both slots hold other powers it is dropped.
    /// Example: with a magnet in slot one and slot two empty, a shield pickup lands in slot two.
    /// </summary>
    public void SetPowerUp(PowerState values) {
        if (CurrntPower == values) {
            firstBarValue = 1f;
            FirstGlowProgressbarIcon.SetActive(false);
            // Stops the pending expiry so that only the new timer from callingPowers runs. The
            // timers have different names per slot, so slot two's timer keeps going.
            StopCoroutine("PowerReset");
            // Cancels before re-invoking so that only one drain runs for this slot.
            CancelInvoke("Repeate");
            InvokeRepeating("Repeate", 0.5f, 1);
            callingPowers(values);
         
            
        }
        else if (CurrentPower2 == values) {
            secondBarValue = 1f;
            SecondGlowProgressbarIcon.SetActive(false);
            StopCoroutine("PowerResetSEC");
            CancelInvoke("RepeateSecondPower");
            InvokeRepeating("RepeateSecondPower", 0.5f, 1);
            callingSecondPowers(values);
          
        }
       
        // The checks against the other slot keep one power out of both slots, and they also skip a
        // power that was just refreshed above.
        if (CurrntPower == PowerState.none && CurrentPower2 != values) {
            CurrntPower = values;
            InvokeRepeating("Repeate", 0.5f, 1);
            callingPowers(CurrntPower);
        }
        else if (CurrentPower2 == PowerState.none && CurrntPower != values) {
            CurrentPower2 = values;
            InvokeRepeating("RepeateSecondPower", 0.5f, 1);
            callingSecondPowers(CurrentPower2);
        }
    }
	
		
        /// <summary>
        /// Runs once slot one's duration has passed. It turns off the slot's effect unless slot two
        /// holds the same power, then empties the slot, restores the bar value, hides the icons and
        /// stops the drain. Multiplier and jumbo have no branch here of their own.
        /// </summary>
        IEnumerator PowerReset(float values) {
            yield return new WaitForSeconds(values);
            clickmanager.progressSliderUpdate(1);

            if (CurrntPower == PowerState.invisiblity && CurrentPower2 != PowerState.invisiblity)
                playerScript.ActivateTornado = false;
            else if (CurrntPower == PowerState.magnet && CurrentPower2 != PowerState.magnet)
                playerScript.ActivateMagnet = false;
            else if (CurrntPower == PowerState.CoinDubler && CurrentPower2 != PowerState.CoinDubler)
                jumboActivated = false;
            else if (CurrntPower == PowerState.DubleJump && CurrentPower2 != PowerState.DubleJump)
            {
                playerScript.AllowDubleJump = false;
                PlyerTextChangerScript.enabled = true;
                PlyerTextChangerScript.EyeBlinkOn();
            }
            else
                if (CurrntPower == PowerState.BoostPowerup && CurrentPower2 != PowerState.BoostPowerup)
                {
                    PlyerTextChangerScript.enabled = true;
                    PlyerTextChangerScript.EyeBlinkOn();
                    // Restores the speed saved by ControlBoostSpeed, so a boosted 90 drops back to
                    // the 50 saved before the boost.
                    playerScript.PlayerRunSpeed = playerScript.PlayerOldSpeed;
                    playerScript.TriggerSpeed = true;
                    playerScript.hitwithObstacle = true;
                    playerEventScriptReff.ReduceSpeed();
                    playerScript.ActiveBoost = false;
                    BoostTrailRendere.enabled = false;
                }
            // Cleared only after the branch checks, because they read the old value.
            CurrntPower = PowerState.none;
            firstBarValue = 1f;
            // The multiplier label and the distance multiplier reset to 1x unless slot two holds the
            // multiplier.
            if (CurrentPower2 != PowerState.nxMultiplyer) {
                scoreMultiplierRunning = false;
                scoreMultiplierLabel.text = "1x";
                GetComponent<ScoreManager>().DefaultDisVal = 1;
            }
            clickmanager.invisibleProgressPowerImage();
            CancelInvoke("Repeate");
        }
		
	/// <summary>
	/// Slot-two counterpart of PowerReset; it checks slot one wherever PowerReset checks slot two.
	/// </summary>
	IEnumerator PowerResetSEC(float values) {
	     
		yield return new WaitForSeconds(values);
		clickmanager.secondProgressSliderUpdate(1);
        if (CurrentPower2 == PowerState.invisiblity && CurrntPower != PowerState.invisiblity)
            playerScript.ActivateTornado = false;
        else if (CurrentPower2 == PowerState.magnet && CurrntPower != PowerState.magnet)
            playerScript.ActivateMagnet = false;
        else if (CurrentPower2 == PowerState.CoinDubler && CurrntPower != PowerState.CoinDubler)
            jumboActivated = false;
        else if (CurrentPower2 == PowerState.DubleJump && CurrntPower != PowerState.DubleJump) {
            PlyerTextChangerScript.enabled = true;
            PlyerTextChangerScript.EyeBlinkOn();
            playerScript.AllowDubleJump = false;
        }
        else
        if (CurrentPower2 == PowerState.BoostPowerup && CurrntPower != PowerState.BoostPowerup) {
            PlyerTextChangerScript.enabled = true;
            PlyerTextChangerScript.EyeBlinkOn();
            playerScript.PlayerRunSpeed = playerScript.PlayerOldSpeed;
            playerScript.TriggerSpeed = true;
            playerScript.hitwithObstacle = true;
            playerEventScriptReff.ReduceSpeed();
            playerScript.ActiveBoost = false;
            BoostTrailRendere.enabled = false;
        }

		CurrentPower2 = PowerState.none;
		secondBarValue= 1f;
		// The multiplier returns to 1x unless slot one still holds it.
		if (CurrntPower != PowerState.nxMultiplyer) {
			scoreMultiplierRunning = false;
			scoreMultiplierLabel.text = "1x";
			GetComponent<ScoreManager>().DefaultDisVal = 1;
		}
		clickmanager.invisibleSecondProgressPowerImage();
		CancelInvoke("RepeateSecondPower");
	}


    /// <summary>
    /// Drains the bar by 1/duration each tick, so it reaches about 0 as the reset fires. With 7
    /// seconds each tick removes about 0.143. When the slot is none, firstBarValue is left unchanged.
    /// </summary>
    void Repeate() {
        if (CurrntPower == PowerState.CoinDubler) {
            firstBarValue = firstBarValue - (1f / PowerTimeCoindubler);
        }
        if (CurrntPower == PowerState.magnet) {
            firstBarValue = firstBarValue - (1f / PowerTimeMagnet);
        }
        if (CurrntPower == PowerState.invisiblity) {
            firstBarValue = firstBarValue - (1f / PowerTimeSheild);
        }
        if (CurrntPower == PowerState.nxMultiplyer) {
            firstBarValue = firstBarValue - (1f / PowerTimeMultiPlyer);
        }
        if (CurrntPower == PowerState.BoostPowerup) {
            firstBarValue = firstBarValue - (1f / PowerTimeBoost);
        }
        if (CurrntPower == PowerState.jumboCoin) {
            firstBarValue = firstBarValue - (1f / PowerTimeJumbo);
        }
        if (CurrntPower == PowerState.DubleJump) {
            firstBarValue = firstBarValue - (1f / PowerTimeDubleJump);
        }
        clickmanager.progressSliderUpdate(firstBarValue);

    }
    
	/// <summary>
	/// Slot-two counterpart of Repeate, draining secondBarValue.
	/// </summary>
	void RepeateSecondPower() {
	        if (CurrentPower2 == PowerState.CoinDubler) {
	            secondBarValue = secondBarValue - (1f / PowerTimeCoindubler);
	        }
	        if (CurrentPower2 == PowerState.magnet) {
	            secondBarValue = secondBarValue - (1f / PowerTimeMagnet);
	        }
	        if (CurrentPower2 == PowerState.invisiblity) {
	            secondBarValue = secondBarValue - (1f / PowerTimeSheild);
	        }
	        if (CurrentPower2 == PowerState.nxMultiplyer) {
	            secondBarValue = secondBarValue - (1f / PowerTimeMultiPlyer);
	        }
	        if (CurrentPower2 == PowerState.BoostPowerup) {
	            secondBarValue = secondBarValue - (1f / PowerTimeBoost);
	        }
	        if (CurrentPower2 == PowerState.jumboCoin) {
	            secondBarValue = secondBarValue - (1f / PowerTimeJumbo);
	        }
            if (CurrentPower2 == PowerState.DubleJump) {
                secondBarValue = secondBarValue - (1f / PowerTimeDubleJump);
            }
	        clickmanager.secondProgressSliderUpdate(secondBarValue);
	}

    /// <summary>
    /// Applies a slot-one power and starts its expiry with that power's current duration, so a
    /// refresh uses the latest SetPowers values. PowerReset undoes what each branch turns on.
    /// </summary>
    void callingPowers(PowerState selectedPower)
    {
        if (selectedPower == PowerState.CoinDubler)
        {
            StartCoroutine("PowerReset", PowerTimeCoindubler);
           
            jumboActivated = true;
            clickmanager.showProgressPowerImage("jumboStar_circle", "CoinDoubler_icon_GLow");
        }
        else if (selectedPower == PowerState.invisiblity)
        {
            StartCoroutine("PowerReset", PowerTimeSheild);
            Debug.Log("fsdfsff" + PowerTimeSheild);
            playerScript.ActivateTornado = true;
            clickmanager.showProgressPowerImage("shieldmultiplier_icon", "shieldmultiplier_icon_Glow");
        }
        else if (selectedPower == PowerState.magnet)
        {
            PlayMagAnimBool = true;
            StartCoroutine("PowerReset", PowerTimeMagnet);
            clickmanager.showProgressPowerImage("megnetpower_icon", "megnetpower_icon_Glow");
        }
        else if (selectedPower == PowerState.nxMultiplyer)
        {

            StartCoroutine("PowerReset", PowerTimeMultiPlyer);
            clickmanager.showProgressPowerImage("coinmultiplier_icon", "multiplierGlow_icon");
            // Shows 2x; whichever reset runs next puts the label back to 1x unless the other slot
            // holds the multiplier.
            scoreMultiplierRunning = true;
            scoreMultiplierLabel.text = "2x";
        }
        else if (selectedPower == PowerState.BoostPowerup)
        {
            StartCoroutine("PowerReset", PowerTimeBoost);
            // ControlBoostSpeed skips a boost that is already active, so a refresh neither adds
            // another 40 nor overwrites the saved speed.
            ControlBoostSpeed();
            clickmanager.showProgressPowerImage("boosts", "Boost_icon_Glow");
        }
        else if (selectedPower == PowerState.DubleJump)
        {
            StartCoroutine("PowerReset", PowerTimeDubleJump);
            playerScript.AllowDubleJump = true;
            ChangeDublejumpTexture();
            clickmanager.showProgressPowerImage("DoubleJump_Circle", "DoubleJump_icon_Glow");
        }
        else if (selectedPower == PowerState.jumboCoin)
            StartCoroutine("PowerReset", (float)PowerTimeJumbo);

    }
    /// <summary>
    /// Slot-two counterpart of callingPowers. It times with PowerResetSEC and sets the same effect
    /// flags as slot one.
    /// </summary>
    void callingSecondPowers(PowerState selectedPower)
    {
        if (selectedPower == PowerState.CoinDubler)
        {
            StartCoroutine("PowerResetSEC", PowerTimeCoindubler);
            jumboActivated = true;
            clickmanager.showSecondProgressPowerImage("jumboStar_circle", "CoinDoubler_icon_GLow");
        }
        else if (selectedPower == PowerState.invisiblity)
        {
            StartCoroutine("PowerResetSEC", PowerTimeSheild);
            playerScript.ActivateTornado = true;
            clickmanager.showSecondProgressPowerImage("shieldmultiplier_icon", "shieldmultiplier_icon_Glow");
        }
        else if (selectedPower == PowerState.magnet)
        {
            PlayMagAnimBool = true;
            StartCoroutine("PowerResetSEC", PowerTimeMagnet);
            clickmanager.showSecondProgressPowerImage("megnetpower_icon", "megnetpower_icon_Glow");
        }
        else if (selectedPower == PowerState.nxMultiplyer)
        {
            StartCoroutine("PowerResetSEC", PowerTimeMultiPlyer);
            clickmanager.showSecondProgressPowerImage("coinmultiplier_icon", "multiplierGlow_icon");
            scoreMultiplierRunning = true;
            scoreMultiplierLabel.text = "2x";
        }
        else if (selectedPower == PowerState.BoostPowerup)
        {
            StartCoroutine("PowerResetSEC", PowerTimeBoost);
            ControlBoostSpeed();
            clickmanager.showSecondProgressPowerImage("boosts", "Boost_icon_Glow");
        }
        else if (selectedPower == PowerState.DubleJump)
        {
            StartCoroutine("PowerResetSEC", PowerTimeDubleJump);
            playerScript.AllowDubleJump = true;
            ChangeDublejumpTexture();
            clickmanager.showSecondProgressPowerImage("DoubleJump_Circle", "DoubleJump_icon_Glow");
        }
        else if (selectedPower == PowerState.jumboCoin)
            StartCoroutine("PowerResetSEC", (float)PowerTimeJumbo);

    }
	
    /// <summary>
    /// Sets generatePower at the start of each cycle, waits the given seconds, draws the next wait
    /// from MinPowerRane up to MaxPowerRange and starts the next cycle. The parameter hides the
    /// field, so the write uses this. With bounds of 13 and 22, each later wait falls between them.
    /// </summary>
    IEnumerator ManagePowerRoutine(float TestValForPowerUp) {
     
        generatePower = true;
        yield return new WaitForSeconds(TestValForPowerUp);
		this.TestValForPowerUp = UnityEngine.Random.Range(MinPowerRane,MaxPowerRange);
        StartCoroutine("ManagePowerRoutine", this.TestValForPowerUp);
    }

    /// <summary>
    /// Acts only when no boost is active. It stops the blink, puts on the boost texture, saves the
    /// run speed before adding 40 to it, and turns on the trail; for example, 50 is saved and
    /// becomes 90.
    /// </summary>
    void ControlBoostSpeed()
    {
        if (!playerScript.ActiveBoost)
        {
            PlyerTextChangerScript.enabled = false;
            PlyerTextChangerScript.CencelBlinkOn();
            PlyerTextChangerScript.CencelBlinkOFF();
            PlyerMesh.renderer.material.mainTexture = boostTexture;
            playerScript.ActiveBoost = true;
            playerScript.PlayerOldSpeed = playerScript.PlayerRunSpeed;
            playerScript.TriggerSpeed = true;
            playerScript.PlayerRunSpeed += 40;
            BoostTrailRendere.enabled = true;
        }
    }
    /// <summary>
    /// Swaps in the double-jump texture when AllowDubleJump is set, which both callers do just
    /// before. Like the boost, it also disables the texture changer and its blink.
    /// </summary>
    void ChangeDublejumpTexture()
    {
        if (playerScript.AllowDubleJump)
        {
            PlyerTextChangerScript.enabled = false;
            PlyerTextChangerScript.CencelBlinkOn();
            PlyerTextChangerScript.CencelBlinkOFF();
            PlyerMesh.renderer.material.mainTexture = DubleJumpTexture;
        }
    }
}
