/*
 * Handles the menu's in-app purchases and rewarded ads, then refreshes the upgrade and option
 * screens from saved state. A purchase starts in BuyProductID, which passes the product id to the
 * store controller kept by OnInitialized. The store later answers through ProcessPurchase or
 * OnPurchaseFailed, which change the totals held by GameControl.control, refresh whichever counter
 * set PMStore selects, show one child of the IAPMessages popup and save. Rewarded ads follow the
 * same shape: a show call with a result callback that either grants the reward or shows the
 * failure child of AdsMessages, and each popup is hidden four real-time seconds later by a
 * coroutine restarted by name. CarMotorLevel, CCheckUnlock and OptionsExecuter turn saved string
 * values into marker states, prices, bools and settings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using System;
public partial class MainMenu : MonoBehaviour, IStoreListener {
    //Processing Purchase
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_VALUE_PACK, StringComparison.Ordinal))
        {
            // Product ids are matched with an ordinal, case-sensitive comparison against the
            // PRODUCT_ constants, and the first match wins. The value pack is the only product
            // here that raises three totals at once, so it refreshes all three counters of the
            // active set.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //Add Value Pack
            GameControl.control.TotalCoins = GameControl.control.TotalCoins + 850;
            // Together with the 850 coins above, a player holding 100 coins, 2 gems and 1 EB ends
            // with 950 coins, 5 gems and 7 EB. The sums are not capped.
            GameControl.control.TotalGems = GameControl.control.TotalGems + 3;
            GameControl.control.EBCounter = GameControl.control.EBCounter + 6;
            //Main Screen
            if (PMStore == false)
            {
                // PMStore picks the counter set. When it is false, the menu's own CoinCounter,
                // GemCounter and EBCounter texts are updated; when it is true, the matching texts
                // on PM are updated instead. Only one of the two sets is touched per purchase.
                CoinCounter.text = GameControl.control.TotalCoins.ToString();
                GemCounter.text = GameControl.control.TotalGems.ToString();
                EBCounter.text = GameControl.control.EBCounter.ToString();
                TouchEnded();
            }

            //Pause Menu
            if (PMStore == true)
            {
                PM.CoinCounter.text = GameControl.control.TotalCoins.ToString();
                PM.GemCounter.text = GameControl.control.TotalGems.ToString();
                PM.EBCounter.text = GameControl.control.EBCounter.ToString();
                PM.TouchEnded();
            }
            //Success
            IAPMessages.SetActive(false);
            // Turning IAPMessages off before on re-enables the panel even while an earlier message
            // is still up. Exactly one child below is left active, so the popup shows only the
            // value-pack message.
            IAPMessages.SetActive(true);
            IAPSuccessLamborghini.SetActive(false);
            IAPSuccessAudiR8.SetActive(false);
            IAPSuccessMotor.SetActive(false);
            IAPSuccess12Gems.SetActive(false);
            IAPSuccess680Coins.SetActive(false);
            IAPSuccess8Gems.SetActive(false);
            IAPFailed.SetActive(false);
            IAPSuccessValuePack.SetActive(true);
            // StopCoroutine with a string only stops coroutines that were started with that same
            // string, so both calls use the name. Restarting the timer gives the new message a
            // full four seconds instead of closing it at the end of an earlier message's
            // countdown.
            StopCoroutine("WaitDeactiveIAP");
            StartCoroutine("WaitDeactiveIAP");
            //Daily Goal Update
            GameControl.control.DailyGoalShop();
            GameControl.control.OpenSave(true);
            TouchEnded();
        }
        //12 Gems
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_12_GEMS, StringComparison.Ordinal))
        {
            // The 12-gem pack adds to gems only: a player with 5 gems ends with 17. Only the gem
            // counter of the active set is refreshed.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //Add Gems
            GameControl.control.TotalGems = GameControl.control.TotalGems + 12;
            //Main Screen
            if (PMStore == false)
            {
                GemCounter.text = GameControl.control.TotalGems.ToString();
                TouchEnded();
            }
            //Pause Menu
            if(PMStore == true)
            {
                PM.GemCounter.text = GameControl.control.TotalGems.ToString();
                PM.TouchEnded();
            }
            //Success
            IAPMessages.SetActive(false);
            IAPMessages.SetActive(true);
            IAPSuccessLamborghini.SetActive(false);
            IAPSuccessAudiR8.SetActive(false);
            IAPSuccessMotor.SetActive(false);
            IAPSuccess680Coins.SetActive(false);
            IAPSuccess8Gems.SetActive(false);
            IAPSuccess12Gems.SetActive(true);
            IAPSuccessValuePack.SetActive(false);
            IAPFailed.SetActive(false);
            StopCoroutine("WaitDeactiveIAP");
            StartCoroutine("WaitDeactiveIAP");
            //Daily Goal Update
            GameControl.control.DailyGoalShop();
            GameControl.control.OpenSave(true);
            TouchEnded();
        }
        //680 Coins
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_680_COINS, StringComparison.Ordinal))
        {
            // Unlike the value pack and the 12-gem pack, this branch also plays the active
            // screen's not-enough-coins cancel animation. It unblocks the store inside the branch,
            // using StoreBlocked and StoreDrag on the menu or Blocked and StoreDrag on PM.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //Add Coins
            GameControl.control.TotalCoins = GameControl.control.TotalCoins + 680;
            //Main Screen
            if (PMStore == false)
            {
                MainMenuAC.Play("MainMenuNotEnoughCoinsCancle");
                StoreBlocked = false;
                StoreDrag = true;
                CoinCounter.text = GameControl.control.TotalCoins.ToString();
                TouchEnded();
            }
            //Pause Menu
            if (PMStore == true)
            {
                PMAC.Play("PauseMenuNotEnoughCoinsCancle");
                PM.Blocked = false;
                PM.StoreDrag = true;
                PM.CoinCounter.text = GameControl.control.TotalCoins.ToString();
                PM.TouchEnded();
            }
            //Success
            IAPMessages.SetActive(false);
            // Same popup pattern as above, with only IAPSuccess680Coins left active.
            IAPMessages.SetActive(true);
            IAPSuccessLamborghini.SetActive(false);
            IAPSuccessAudiR8.SetActive(false);
            IAPSuccessMotor.SetActive(false);
            IAPSuccess12Gems.SetActive(false);
            IAPSuccess680Coins.SetActive(true);
            IAPSuccess8Gems.SetActive(false);
            IAPSuccessValuePack.SetActive(false);
            IAPFailed.SetActive(false);
            StopCoroutine("WaitDeactiveIAP");
            StartCoroutine("WaitDeactiveIAP");
            //Save
            GameControl.control.OpenSave(true);

            TouchEnded();
        }
        //8 Gems
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_8_GEMS, StringComparison.Ordinal))
        {
            // Mirrors the 680-coin branch with the gem animations. For example, 5 gems become 13.
            // It saves, but makes no daily goal call.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //Add Gems
            GameControl.control.TotalGems = GameControl.control.TotalGems + 8;

            //Main Screen
            if (PMStore == false)
            {
                MainMenuAC.Play("MainMenuNotEnoughGemsCancle");
                StoreBlocked = false;
                StoreDrag = true;
                GemCounter.text = GameControl.control.TotalGems.ToString();
                TouchEnded();
            }
            //Pause Menu
            if (PMStore == true)
            {
                PMAC.Play("PauseMenuNotEnoughGemsCancle");
                PM.Blocked = false;
                PM.StoreDrag = true;
                PM.GemCounter.text = GameControl.control.TotalGems.ToString();
                PM.TouchEnded();
            }
            //Success
            IAPMessages.SetActive(false);
            IAPMessages.SetActive(true);
            IAPSuccessLamborghini.SetActive(false);
            IAPSuccessAudiR8.SetActive(false);
            IAPSuccessMotor.SetActive(false);
            IAPSuccess680Coins.SetActive(false);
            IAPSuccess8Gems.SetActive(true);
            IAPSuccess12Gems.SetActive(false);
            IAPSuccessValuePack.SetActive(false);
            IAPFailed.SetActive(false);
            StopCoroutine("WaitDeactiveIAP");
            StartCoroutine("WaitDeactiveIAP");
            //Save
            GameControl.control.OpenSave(true);

            TouchEnded();
        }
        //Lamborghini Buying
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_Lav_BUY, StringComparison.Ordinal))
        {
            // Car and motor products are unlocks, not amounts. The saved check string becomes
            // "Yes", and the buy button and lock are hidden whether or not the popup below is
            // shown.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //Unlocking Part

            GameControl.control.LamborghiniCheck = "Yes";
            CarBuyButton.gameObject.SetActive(false);
            CarLock.SetActive(false);

            //Buying Part
            TouchEnded();
            // IAPIni gates the nod animation, the success popup and the daily goal, and it is
            // cleared once they have run. A delivery that arrives while IAPIni is false still
            // unlocks and saves, but shows nothing and counts no daily goal.
            if (IAPIni == true)
            {
                //Lamborghini
                ItsukiCarAC.Play("nod_01");
                //PopUps
                IAPMessages.SetActive(false);
                IAPMessages.SetActive(true);
                IAPSuccessLamborghini.SetActive(true);
                IAPSuccessAudiR8.SetActive(false);
                IAPSuccessMotor.SetActive(false);
                IAPSuccess680Coins.SetActive(false);
                IAPSuccess8Gems.SetActive(false);
                IAPSuccess12Gems.SetActive(false);
                IAPSuccessValuePack.SetActive(false);
                IAPFailed.SetActive(false);
                StopCoroutine("WaitDeactiveIAP");
                StartCoroutine("WaitDeactiveIAP");
                //Daily Goal Update
                GameControl.control.DailyGoalUnlockCar();
                IAPIni = false;
            }

            // The save sits outside the IAPIni block, so the unlock is written in both cases.
            GameControl.control.OpenSave(true);
            TouchEnded();

        }
        //Audi R8 Buying
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_LarR8_BUY, StringComparison.Ordinal))
        {
            // Same steps as the Lamborghini branch, applied to AudiR8Check, except that TouchEnded
            // runs only once, after the save.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //Unlocking Part

            GameControl.control.AudiR8Check = "Yes";
            CarBuyButton.gameObject.SetActive(false);
            CarLock.SetActive(false);
            //Buying Part
            if (IAPIni == true)
            {
                //Audi R8
                ItsukiCarAC.Play("nod_01");
                //PopUps
                IAPMessages.SetActive(false);
                IAPMessages.SetActive(true);
                IAPSuccessLamborghini.SetActive(false);
                IAPSuccessAudiR8.SetActive(true);
                IAPSuccessMotor.SetActive(false);
                IAPSuccess680Coins.SetActive(false);
                IAPSuccess8Gems.SetActive(false);
                IAPSuccess12Gems.SetActive(false);
                IAPSuccessValuePack.SetActive(false);
                IAPFailed.SetActive(false);
                StopCoroutine("WaitDeactiveIAP");
                StartCoroutine("WaitDeactiveIAP");
                //Daily Goal Update
                GameControl.control.DailyGoalUnlockCar();
                IAPIni = false;
            }
            GameControl.control.OpenSave(true);
            TouchEnded();

        }
        //Sports Motor Buying
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_MOTOR2_BUY, StringComparison.Ordinal))
        {
            // The motor unlock works on MotorBuyButton and MotorLock instead of the car controls.
            // It plays "Selected" on MisakiMotorAC rather than the car nod, and counts
            // DailyGoalUnlockMotor instead of DailyGoalUnlockCar.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //Unlocking Part
            GameControl.control.Motor2Check = "Yes";
            MotorBuyButton.gameObject.SetActive(false);
            MotorLock.SetActive(false);

            //Buying Part
            if (IAPIni == true)
            {
                //Misaki Sports Motor

                MisakiMotorAC.Play("Selected");
                //PopUps
                IAPMessages.SetActive(false);
                IAPMessages.SetActive(true);
                IAPSuccessLamborghini.SetActive(false);
                IAPSuccessAudiR8.SetActive(false);
                IAPSuccessMotor.SetActive(true);
                IAPSuccess680Coins.SetActive(false);
                IAPSuccess8Gems.SetActive(false);
                IAPSuccess12Gems.SetActive(false);
                IAPSuccessValuePack.SetActive(false);
                IAPFailed.SetActive(false);
                StopCoroutine("WaitDeactiveIAP");
                StartCoroutine("WaitDeactiveIAP");
                //Daily Goal Update
                GameControl.control.DailyGoalUnlockMotor();
                IAPIni = false;
            }

            GameControl.control.OpenSave(true);
            TouchEnded();

        }

        //Etc Unknown Buying
        else {
            // Any other id grants nothing. Only IAPFailed is shown and IAPIni is cleared, and the
            // method still reaches the Complete return below.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            //PopUp
            IAPMessages.SetActive(false);
            IAPMessages.SetActive(true);
            IAPSuccessLamborghini.SetActive(false);
            IAPSuccessAudiR8.SetActive(false);
            IAPSuccessMotor.SetActive(false);
            IAPSuccess680Coins.SetActive(false);
            IAPSuccess8Gems.SetActive(false);
            IAPSuccess12Gems.SetActive(false);
            IAPSuccessValuePack.SetActive(false);
            IAPFailed.SetActive(true);
            IAPIni = false;
            StopCoroutine("WaitDeactiveIAP");
            StartCoroutine("WaitDeactiveIAP");
        }

        // Every path through ProcessPurchase, the unknown-product path included, ends here, so the
        // menu store is left unblocked and draggable once a purchase has been reported.
        StoreBlocked = false;
        StoreDrag = true;

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// The store calls this instead of ProcessPurchase when a purchase does not go through. It logs
    /// the store-specific id rather than the generic id, grants nothing, shows only the IAPFailed
    /// child and clears IAPIni. That leaves the same popup and IAPIni state as an unrecognised
    /// product in ProcessPurchase.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
        //PopUp
        IAPMessages.SetActive(false);
        IAPMessages.SetActive(false);
        IAPMessages.SetActive(true);
        IAPSuccessLamborghini.SetActive(false);
        IAPSuccessAudiR8.SetActive(false);
        IAPSuccessMotor.SetActive(false);
        IAPSuccess680Coins.SetActive(false);
        IAPSuccess8Gems.SetActive(false);
        IAPSuccess12Gems.SetActive(false);
        IAPSuccessValuePack.SetActive(false);
        IAPFailed.SetActive(true);
        IAPIni = false;
        StopCoroutine("WaitDeactiveIAP");
        StartCoroutine("WaitDeactiveIAP"); 
    }
    /// <summary>
    /// The four pack wrappers are public, so a UI button can call them. They only request the
    /// purchase; the currency arrives later in ProcessPurchase.
    /// </summary>
    public void Buy_VALUE_PACK()
    {
        BuyProductID(PRODUCT_VALUE_PACK);
    }
    public void Buy_12_GEMS()
    {
        BuyProductID(PRODUCT_12_GEMS);
    }
    public void Buy_8_GEMS()
    {
        BuyProductID(PRODUCT_8_GEMS);
    }
    public void Buy_680_COINS()
    {
        BuyProductID(PRODUCT_680_COINS);
    }
    /// <summary>
    /// The car and motor wrappers are private, unlike the four pack wrappers, and go through the
    /// same BuyProductID check.
    /// </summary>
    void Buy_Lambotghini()
    {
        BuyProductID(PRODUCT_Lav_BUY);
    }
    void Buy_AudiR8()
    {
        BuyProductID(PRODUCT_LarR8_BUY);
    }
    void Buy_Motor2()
    {
        BuyProductID(PRODUCT_MOTOR2_BUY);
    }
    /// <summary>
    /// Asks the store to buy one product id. The answer comes back through ProcessPurchase when it
    /// is paid and through OnPurchaseFailed when it is not; nothing is granted here.
    /// </summary>
    void BuyProductID(string productId)
    {
        // The store references are set in OnInitialized, so they are null until the store is up.
        if (m_StoreController != null && m_StoreExtensionProvider != null)
        {
            // WithID returns null when the id is not in the store's product collection, and
            // availableToPurchase is false when the store does not offer the product. Either case
            // only logs, and no popup is shown.
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product: '{0}'", product.definition.id));
                // InitiatePurchase returns at once. The outcome arrives later through
                // ProcessPurchase or OnPurchaseFailed, so no UI is changed here.
                m_StoreController.InitiatePurchase(productId);
            }
            else
            {
                Debug.Log(string.Format("BuyProductID: FAIL. Product '{0}' is unknown or not available for purchase", productId));
            }
        }
        else
        {
            Debug.Log("BuyProductID: FAIL. Not initialized.");
        }
    }
    /// <summary>
    /// Both references must be non-null for BuyProductID to go ahead. In the code here,
    /// m_StoreExtensionProvider is used only in that null check.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // The store is ready; these references are kept for every later purchase.
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing is unavailable (no store, no connection, or no products configured), so the
        // buy buttons only log until a later menu start initialises it.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    /// <summary>
    /// Plays a rewarded video whose result goes to the Yoshiko school unlock. AdDone records
    /// whether Show was called. The failure popup below appears only when no ad was started and
    /// none is on screen, so an ad that does run reports through its callback instead.
    /// </summary>
    void AdYoshikoUnlockSchool()
    {
        AdDone = false;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The callback is HandleShowResultYoshikoUnlockSchool, so this ad's result unlocks
            // content instead of paying coins and gems as HandleShowResult does.
            var options = new ShowOptions { resultCallback = HandleShowResultYoshikoUnlockSchool };
            Advertisement.Show("rewardedVideo", options);
            AdDone = true;
        }
        if (Advertisement.isShowing == false && AdDone == false)
        {
            //PopUps 
            AdsMessages.SetActive(false);
            // Uses the same off-then-on toggle as the purchase popups. Only FailedMessage is left
            // on, and WaitDeactive hides AdsMessages after four seconds.
            AdsMessages.SetActive(true);
            FailedMessage.SetActive(true);
            SuccessMessage.SetActive(false);
            SuccessClaimed.SetActive(false);
            SuccessMessage1.SetActive(false);
            SuccessUnlock.SetActive(false);
            StopCoroutine("WaitDeactive");
            StartCoroutine("WaitDeactive");
            TouchEnded();
        }
    }
    void HandleShowResultYoshikoUnlockSchool(ShowResult result)
    {
        // Only Finished unlocks anything. It sets the menu bool and the saved string, plays the
        // win and price-holder animations, counts the costume daily goal, runs CCUnlockerCheck and
        // saves. Skipped and Failed show the same failure popup as the case where no ad was ready.
        switch (result)
        {
            //Unlocking Content
            case ShowResult.Finished:
                //Unlocking Content
                AdsMessages.SetActive(true);
                FailedMessage.SetActive(false);
                SuccessMessage.SetActive(false);
                SuccessMessage1.SetActive(false);
                SuccessClaimed.SetActive(false);
                SuccessUnlock.SetActive(true);
                // Both the menu bool and the saved "Yes" are set. CCheckUnlock reads that string
                // back into the same bool on a later load.
                YoshikoSchoolUnlocked = true;
                GameControl.control.YSchoolUnlocked = "Yes";
                YoshikoSchool.Play("WIN00 0");
                CPriceHolder.Play("PriceHolderUnlock");
                //Update Daily Goal
                GameControl.control.DailyGoalCostum();
                StopCoroutine("WaitDeactive");
                StartCoroutine("WaitDeactive");
                CCUnlockerCheck();
                // The save comes after every state change of this case, including CCUnlockerCheck.
                GameControl.control.OpenSave(true);
                TouchEnded();
            
            break;

            //Did not finish
            case ShowResult.Skipped:
                // Skipped and Failed run identical code here. HandleShowResult handles them with
                // one shared case label instead.
                AdsMessages.SetActive(false);
                AdsMessages.SetActive(true);
                FailedMessage.SetActive(true);
                SuccessMessage.SetActive(false);
                SuccessClaimed.SetActive(false);
                SuccessMessage1.SetActive(false);
                SuccessUnlock.SetActive(false);
                StopCoroutine("WaitDeactive");
                StartCoroutine("WaitDeactive");
                TouchEnded();
            break;

            //Failed
            case ShowResult.Failed:
                AdsMessages.SetActive(false);
                AdsMessages.SetActive(true);
                FailedMessage.SetActive(true);
                SuccessMessage.SetActive(false);
                SuccessClaimed.SetActive(false);
                SuccessMessage1.SetActive(false);
                SuccessUnlock.SetActive(false);
                StopCoroutine("WaitDeactive");
                StartCoroutine("WaitDeactive");
                TouchEnded();
            break;


        }
    }
    /// <summary>
    /// The store's rewarded ad. A finished ad gives 50 coins and 1 gem, the reward of the pause
    /// menu's store ad; a skipped or failed one shows the failure message.
    /// </summary>
    void ShowRewardedAd()
    {
        // Uses the same AdDone logic as the Yoshiko ad. When no ad starts, it calls
        // HandleShowResult(ShowResult.Failed) directly, so the failure popup is built in one
        // place.
        AdDone = false;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            AdDone = true;
        }
        if (Advertisement.isShowing == false && AdDone == false)
        {
            HandleShowResult(ShowResult.Failed);
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            //Reward
            case ShowResult.Finished:
                // Finished pays 50 coins and 1 gem, so 200 coins and 3 gems become 250 and 4. Only
                // the menu's own CoinCounter and GemCounter are refreshed, with no PMStore check,
                // and no OpenSave call is made in this method.
                GameControl.control.TotalCoins = GameControl.control.TotalCoins + 50;
                GameControl.control.TotalGems = GameControl.control.TotalGems + 1;
                CoinCounter.text = GameControl.control.TotalCoins.ToString();
                GemCounter.text = GameControl.control.TotalGems.ToString();
                AdsMessages.SetActive(false);
                AdsMessages.SetActive(true);
                FailedMessage.SetActive(false);
                SuccessUnlock.SetActive(false);
                SuccessClaimed.SetActive(false);
                // SuccessMessage is this reward's child. SuccessUnlock is the one the Yoshiko ad
                // shows.
                SuccessMessage.SetActive(true);
                SuccessMessage1.SetActive(false);
                StopCoroutine("WaitDeactive");
                StartCoroutine("WaitDeactive");
                TouchEnded();
            break;

            //Did not finish, or failed
            case ShowResult.Skipped:
            // The stacked case labels mean a skipped ad earns nothing, the same as a failed one.
            case ShowResult.Failed:
                AdsMessages.SetActive(false);
                AdsMessages.SetActive(true);
                FailedMessage.SetActive(true);
                SuccessMessage.SetActive(false);
                SuccessClaimed.SetActive(false);
                SuccessMessage1.SetActive(false);
                SuccessUnlock.SetActive(false);
                StopCoroutine("WaitDeactive");
                StartCoroutine("WaitDeactive");
                TouchEnded();
            break;
        }
    }
    /// <summary>
    /// Plays one back animation for each X flag that is set, in the order below, and then clears
    /// all four, so the next close starts with no flags set.
    /// </summary>
    IEnumerator WaitStoreBack()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so this half-second delay also elapses
        // while time is scaled to 0.
        yield return new WaitForSecondsRealtime(0.5f);
        if (XStore == true)
        {
            MainMenuAC.Play("MainMenuStoreBack");
        }
        if (XStoreMain == true)
        {
            MainMenuAC.Play("MainMenuNotEnoughCoinsMainStoreX");
        }
        if (XStoreCar == true)
        {
            MainMenuAC.Play("MainMenuNotEnoughCoinsCarStoreX");
        }
        if (XStoreMotor == true)
        {
            MainMenuAC.Play("MainMenuNotEnoughCoinsMotorStoreX");
        }

        XStore = false;
        XStoreMain = false;
        XStoreCar = false;
        XStoreMotor = false;
    }
    /// <summary>
    /// Waits half a real-time second before the credits page plays its out animation.
    /// </summary>
    IEnumerator WaitCBack()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        MainMenuAC.Play("CreditsPageOut");

    }
    /// <summary>
    /// Hides CHodler two real-time seconds after the coroutine starts.
    /// </summary>
    IEnumerator WaitCHolderOff()
    {
        yield return new WaitForSecondsRealtime(2);
        CHodler.SetActive(false);
    }
    /// <summary>
    /// These hide the ad and the purchase messages a while after they were shown. Real time, because the
    /// pause menu shows them too, while the time scale is 0.
    /// </summary>
    IEnumerator WaitDeactive()
    {
        yield return new WaitForSecondsRealtime(4);
        AdsMessages.SetActive(false);
    }
    /// <summary>
    /// Kept separate from WaitDeactive, so an ad timer and a purchase timer can run at the same
    /// time and each hides only its own panel.
    /// </summary>
    IEnumerator WaitDeactiveIAP()
    {
        yield return new WaitForSecondsRealtime(4);
        IAPMessages.SetActive(false);
    }
        /// <summary>
        /// Shows the saved level of three car stats and three motor stats. Each level is a string
        /// from "0" to "4". Level n lights the first n of the four markers F1 to F4 and sets the
        /// next price, which doubles each level: gas 512 to 4096, perf 485 to 3880, engine 528 to
        /// 4224, the same for car and motor. Level "4" lights all markers, shows the full-level
        /// object, sets its FLDone flag and hides the button, price text and coin icon. Any other
        /// string changes nothing for that stat.
        /// </summary>
        void CarMotorLevel()
    {
        //Car Gas
        if (CarGasLevel == "0")
        {
            F1CarUpdateGas.SetActive(false);
            F2CarUpdateGas.SetActive(false);
            F3CarUpdateGas.SetActive(false);
            F4CarUpdateGas.SetActive(false);
            // The price text and the int price field are set together, so the label and
            // CarGasLevelPrice stay in step.
            CarPriceGas.text = "512";
            CarGasLevelPrice = 512;
        }
        if (CarGasLevel == "1")
        {
            F1CarUpdateGas.SetActive(true);
            F2CarUpdateGas.SetActive(false);
            F3CarUpdateGas.SetActive(false);
            F4CarUpdateGas.SetActive(false);
            CarPriceGas.text = "1024";
            CarGasLevelPrice = 1024;
        }
        if (CarGasLevel == "2")
        {
            F1CarUpdateGas.SetActive(true);
            F2CarUpdateGas.SetActive(true);
            F3CarUpdateGas.SetActive(false);
            F4CarUpdateGas.SetActive(false);
            CarPriceGas.text = "2048";
            CarGasLevelPrice = 2048;
        }
        if (CarGasLevel == "3")
        {
            F1CarUpdateGas.SetActive(true);
            F2CarUpdateGas.SetActive(true);
            F3CarUpdateGas.SetActive(true);
            F4CarUpdateGas.SetActive(false);
            CarPriceGas.text = "4096";
            CarGasLevelPrice = 4096;
        }
        if (CarGasLevel == "4")
        {
            // At level "4" CarGasLevelPrice is not assigned, so it keeps whatever value it already
            // had.
            F1CarUpdateGas.SetActive(true);
            F2CarUpdateGas.SetActive(true);
            F3CarUpdateGas.SetActive(true);
            F4CarUpdateGas.SetActive(true);
            CarGasFL.SetActive(true);
            CarGasFLDone = true;
            CarUpdateGasButton.gameObject.SetActive(false);
            CarPriceGas.gameObject.SetActive(false);
            CarGasCoinIcon.SetActive(false);

        }

        //Car Perf
        if (CarPerfLevel == "0")
        {
            F1CarUpdatePerf.SetActive(false);
            F2CarUpdatePerf.SetActive(false);
            F3CarUpdatePerf.SetActive(false);
            F4CarUpdatePerf.SetActive(false);
            CarPricePerf.text = "485";
            CarPerfLevelPrice = 485;
        }
        if (CarPerfLevel == "1")
        {
            F1CarUpdatePerf.SetActive(true);
            F2CarUpdatePerf.SetActive(false);
            F3CarUpdatePerf.SetActive(false);
            F4CarUpdatePerf.SetActive(false);
            CarPricePerf.text = "970";
            CarPerfLevelPrice = 970;
        }
        if (CarPerfLevel == "2")
        {
            // Worked example: CarPerfLevel "2" lights F1 and F2, leaves F3 and F4 off, and sets
            // the price to 485 × 2 × 2 = 1940.
            F1CarUpdatePerf.SetActive(true);
            F2CarUpdatePerf.SetActive(true);
            F3CarUpdatePerf.SetActive(false);
            F4CarUpdatePerf.SetActive(false);
            CarPricePerf.text = "1940";
            CarPerfLevelPrice = 1940;
        }
        if (CarPerfLevel == "3")
        {
            F1CarUpdatePerf.SetActive(true);
            F2CarUpdatePerf.SetActive(true);
            F3CarUpdatePerf.SetActive(true);
            F4CarUpdatePerf.SetActive(false);
            CarPricePerf.text = "3880";
            CarPerfLevelPrice = 3880;
        }
        if (CarPerfLevel == "4")
        {
            F1CarUpdatePerf.SetActive(true);
            F2CarUpdatePerf.SetActive(true);
            F3CarUpdatePerf.SetActive(true);
            F4CarUpdatePerf.SetActive(true);
            CarPerfFL.SetActive(true);
            CarPerfFLDone = true;
            CarUpdatePerfButton.gameObject.SetActive(false);
            CarPricePerf.gameObject.SetActive(false);
            CarPerfCoinIco.SetActive(false);

        }

        //Car Engine
        if (CarEngineLevel == "0")
        {
            F1CarUpdateEngine.SetActive(false);
            F2CarUpdateEngine.SetActive(false);
            F3CarUpdateEngine.SetActive(false);
            F4CarUpdateEngine.SetActive(false);
            CarPriceEngine.text = "528";
            CarEngineLevelPrice = 528;
        }
        if (CarEngineLevel == "1")
        {
            F1CarUpdateEngine.SetActive(true);
            F2CarUpdateEngine.SetActive(false);
            F3CarUpdateEngine.SetActive(false);
            F4CarUpdateEngine.SetActive(false);
            CarPriceEngine.text = "1056";
            CarEngineLevelPrice = 1056;
        }
        if (CarEngineLevel == "2")
        {
            F1CarUpdateEngine.SetActive(true);
            F2CarUpdateEngine.SetActive(true);
            F3CarUpdateEngine.SetActive(false);
            F4CarUpdateEngine.SetActive(false);
            CarPriceEngine.text = "2112";
            CarEngineLevelPrice = 2112;
        }
        if (CarEngineLevel == "3")
        {
            F1CarUpdateEngine.SetActive(true);
            F2CarUpdateEngine.SetActive(true);
            F3CarUpdateEngine.SetActive(true);
            F4CarUpdateEngine.SetActive(false);
            CarPriceEngine.text = "4224";
            CarEngineLevelPrice = 4224;
        }
        if (CarEngineLevel == "4")
        {
            F1CarUpdateEngine.SetActive(true);
            F2CarUpdateEngine.SetActive(true);
            F3CarUpdateEngine.SetActive(true);
            F4CarUpdateEngine.SetActive(true);
            CarEngineFL.SetActive(true);
            CarEngineFLDone = true;
            CarUpdateEngineButton.gameObject.SetActive(false);
            CarPriceEngine.gameObject.SetActive(false);
            CarEngineCoinIco.SetActive(false);

        }
        //Motor Gas
        if (MotorGasLevel == "0")
        {
            // The motor stats repeat the car logic with their own markers, price fields and FLDone
            // flags. The prices are the same, so a car and a motor at the same level cost the same
            // to upgrade.
            F1MotorUpdateGas.SetActive(false);
            F2MotorUpdateGas.SetActive(false);
            F3MotorUpdateGas.SetActive(false);
            F4MotorUpdateGas.SetActive(false);
            MotorPriceGas.text = "512";
            MotorGasLevelPrice = 512;
        }
        if (MotorGasLevel == "1")
        {
            F1MotorUpdateGas.SetActive(true);
            F2MotorUpdateGas.SetActive(false);
            F3MotorUpdateGas.SetActive(false);
            F4MotorUpdateGas.SetActive(false);
            MotorPriceGas.text = "1024";
            MotorGasLevelPrice = 1024;
        }
        if (MotorGasLevel == "2")
        {
            F1MotorUpdateGas.SetActive(true);
            F2MotorUpdateGas.SetActive(true);
            F3MotorUpdateGas.SetActive(false);
            F4MotorUpdateGas.SetActive(false);
            MotorPriceGas.text = "2048";
            MotorGasLevelPrice = 2048;
        }
        if (MotorGasLevel == "3")
        {
            F1MotorUpdateGas.SetActive(true);
            F2MotorUpdateGas.SetActive(true);
            F3MotorUpdateGas.SetActive(true);
            F4MotorUpdateGas.SetActive(false);
            MotorPriceGas.text = "4096";
            MotorGasLevelPrice = 4096;
        }
        if (MotorGasLevel == "4")
        {
            F1MotorUpdateGas.SetActive(true);
            F2MotorUpdateGas.SetActive(true);
            F3MotorUpdateGas.SetActive(true);
            F4MotorUpdateGas.SetActive(true);
            MotorGasFL.SetActive(true);
            MotorGasFLDone = true;
            MotorUpdateGasButton.gameObject.SetActive(false);
            MotorPriceGas.gameObject.SetActive(false);
            MotorGasCoinIco.SetActive(false);

        }

        //Motor Perf
        if (MotorPerfLevel == "0")
        {
            F1MotorUpdatePerf.SetActive(false);
            F2MotorUpdatePerf.SetActive(false);
            F3MotorUpdatePerf.SetActive(false);
            F4MotorUpdatePerf.SetActive(false);
            MotorPricePerf.text = "485";
            MotorPerfLevelPrice = 485;
        }
        if (MotorPerfLevel == "1")
        {
            F1MotorUpdatePerf.SetActive(true);
            F2MotorUpdatePerf.SetActive(false);
            F3MotorUpdatePerf.SetActive(false);
            F4MotorUpdatePerf.SetActive(false);
            MotorPricePerf.text = "970";
            MotorPerfLevelPrice = 970;
        }
        if (MotorPerfLevel == "2")
        {
            F1MotorUpdatePerf.SetActive(true);
            F2MotorUpdatePerf.SetActive(true);
            F3MotorUpdatePerf.SetActive(false);
            F4MotorUpdatePerf.SetActive(false);
            MotorPricePerf.text = "1940";
            MotorPerfLevelPrice = 1940;
        }
        if (MotorPerfLevel == "3")
        {
            F1MotorUpdatePerf.SetActive(true);
            F2MotorUpdatePerf.SetActive(true);
            F3MotorUpdatePerf.SetActive(true);
            F4MotorUpdatePerf.SetActive(false);
            MotorPricePerf.text = "3880";
            MotorPerfLevelPrice = 3880;
        }
        if (MotorPerfLevel == "4")
        {
            F1MotorUpdatePerf.SetActive(true);
            F2MotorUpdatePerf.SetActive(true);
            F3MotorUpdatePerf.SetActive(true);
            F4MotorUpdatePerf.SetActive(true);
            MotorPerfFL.SetActive(true);
            MotorPerfFLDone = true;
            MotorUpdatePerfButton.gameObject.SetActive(false);
            MotorPricePerf.gameObject.SetActive(false);
            MotorPerfCoinIco.SetActive(false);

        }

        //Motor Engine
        if (MotorEngineLevel == "0")
        {
            F1MotorUpdateEngine.SetActive(false);
            F2MotorUpdateEngine.SetActive(false);
            F3MotorUpdateEngine.SetActive(false);
            F4MotorUpdateEngine.SetActive(false);
            MotorPriceEngine.text = "528";
            MotorEngineLevelPrice = 528;
        }
        if (MotorEngineLevel == "1")
        {
            F1MotorUpdateEngine.SetActive(true);
            F2MotorUpdateEngine.SetActive(false);
            F3MotorUpdateEngine.SetActive(false);
            F4MotorUpdateEngine.SetActive(false);
            MotorPriceEngine.text = "1056";
            MotorEngineLevelPrice = 1056;
        }
        if (MotorEngineLevel == "2")
        {
            F1MotorUpdateEngine.SetActive(true);
            F2MotorUpdateEngine.SetActive(true);
            F3MotorUpdateEngine.SetActive(false);
            F4MotorUpdateEngine.SetActive(false);
            MotorPriceEngine.text = "2112";
            MotorEngineLevelPrice = 2112;
        }
        if (MotorEngineLevel == "3")
        {
            F1MotorUpdateEngine.SetActive(true);
            F2MotorUpdateEngine.SetActive(true);
            F3MotorUpdateEngine.SetActive(true);
            F4MotorUpdateEngine.SetActive(false);
            MotorPriceEngine.text = "4224";
            MotorEngineLevelPrice = 4224;
        }
        if (MotorEngineLevel == "4")
        {
            F1MotorUpdateEngine.SetActive(true);
            F2MotorUpdateEngine.SetActive(true);
            F3MotorUpdateEngine.SetActive(true);
            F4MotorUpdateEngine.SetActive(true);
            MotorEngineFL.SetActive(true);
            MotorEngineFLDone = true;
            MotorUpdateEngineButton.gameObject.SetActive(false);
            MotorPriceEngine.gameObject.SetActive(false);
            MotorEngineCoinIco.SetActive(false);

        }
    }
    /// <summary>
    /// Copies saved unlock strings into the menu's bools. Only the exact string "Yes" has an
    /// effect, and it only ever sets a bool to true, so a bool that is already true stays true
    /// whatever the saved string holds.
    /// </summary>
    void CCheckUnlock()
    {
        //Yoshiko
        if (GameControl.control.YSchoolUnlocked == "Yes")
        {
            YoshikoSchoolUnlocked = true;
        }
        if (GameControl.control.YHeadPhoneUnlocked == "Yes")
        {
            YoshikoHeadPhoneUnlocked = true;
        }
        if (GameControl.control.YHatUnlocked == "Yes")
        {
            YoshikoHatUnlocked = true;
        }

        //Misaki
        if (GameControl.control.MShortUnlocked == "Yes")
        {
            MisakiShortUnlocked = true;
        }
        if (GameControl.control.MSkirtUnlocked == "Yes")
        {
            MisakiSkirtUnlocked = true;
        }

        //Itsuki
        if (GameControl.control.IWhiteUnlocked == "Yes")
        {
            ItsukiWhiteUnlocked = true;
        }
        if (GameControl.control.IRedUnlocked == "Yes")
        {
            ItsukiRedUnlocked = true;
        }
    }
    /// <summary>
    /// Applies saved option strings to the tick marks and, for brightness, HDR and motion blur, to
    /// the scene. Each option has one branch per known value, so an unknown or empty string leaves
    /// that option's ticks and settings as they were. Resolution only moves tick marks in this
    /// method.
    /// </summary>
    void OptionsExecuter()
    {
        //Resolution Option
        if (GameControl.control.ResSelected == "Normal")
        {
            ResNormalTick.SetActive(true);
            ResLowTick.SetActive(false);
            ResHighTick.SetActive(false);
        }
        if (GameControl.control.ResSelected == "Low")
        {
            ResNormalTick.SetActive(false);
            ResLowTick.SetActive(true);
            ResHighTick.SetActive(false);
        }
        if (GameControl.control.ResSelected == "High")
        {
            ResNormalTick.SetActive(false);
            ResLowTick.SetActive(false);
            ResHighTick.SetActive(true);
        }

        //Brightness Option
        if (GameControl.control.BrightnessSelected == "Dark")
        {
            BrNormalTick.SetActive(false);
            BrBrightTick.SetActive(false);
            BrDarkTick.SetActive(true);
            // Brightness maps to a float 0.025 apart per step: Dark 0.590, Normal 0.615, Bright
            // 0.640. The value is kept in CurrentBightness and written to the _Brightness property
            // of TTexMaterial.
            CurrentBightness = 0.590f;
            TTexMaterial.SetFloat("_Brightness", CurrentBightness);
        }
        if (GameControl.control.BrightnessSelected == "Bright")
        {
            BrNormalTick.SetActive(false);
            BrBrightTick.SetActive(true);
            BrDarkTick.SetActive(false);
            CurrentBightness = 0.640f;
            TTexMaterial.SetFloat("_Brightness", CurrentBightness);
        }
        if (GameControl.control.BrightnessSelected == "Normal")
        {
            BrNormalTick.SetActive(true);
            BrBrightTick.SetActive(false);
            BrDarkTick.SetActive(false);
            CurrentBightness = 0.615f;
            TTexMaterial.SetFloat("_Brightness", CurrentBightness);
        }

        //for HDR Camera
        if (GameControl.control.HDRSelected == "On")
        {
            // HDROnTick and HDROffTick follow MCam.hdr. Any value other than "On" or "Off" leaves
            // the camera flag and both ticks as they were.
            MCam.hdr = true;
            HDROnTick.SetActive(true);
            HDROffTick.SetActive(false);
        }
        if (GameControl.control.HDRSelected == "Off")
        {
            MCam.hdr = false;
            HDROnTick.SetActive(false);
            HDROffTick.SetActive(true);
        }

        //for Blur Camera
        if (GameControl.control.MotionBlurSelected == "Off")
        {
            // RBS is switched through its enabled flag, so "Off" disables that component and "On"
            // enables it again.
            RBS.enabled = false;
            MBOnTick.SetActive(false);
            MBOffTick.SetActive(true);
        }
        if (GameControl.control.MotionBlurSelected == "On")
        {
            RBS.enabled = true;
            MBOnTick.SetActive(true);
            MBOffTick.SetActive(false);
        }
    }

}
