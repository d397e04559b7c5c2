/*
 * One button in the car upgrade shop. UpdateClientId binds it to an upgrade id and fills in its
 * icon, price and category. UpdateButton then sets its look and interactability from four checks:
 * unlocked, video reward, affordable and equipped. While enabled it refreshes on every money
 * change and every car upgrade. A press plays a rewarded ad, buys the upgrade, or just calls
 * CarUpgraded for an item that is already unlocked.
 */
using PrilaLia;
using KWGameSettings.GameSettings;
using KWCore.Utils;
using NaughtyAttributes;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeCarItemButton : MonoBehaviour
{
    [SerializeField] private Image m_icon;
    [SerializeField] private Image m_lockedImage;
    [SerializeField] private TextMeshProUGUI m_price;
    [SerializeField] private Button m_mainButton;
    [SerializeField] private Button m_videoRewardButton;
    /// <summary>
    /// Empty until UpdateClientId runs; OnEnable skips the refresh while it is empty.
    /// </summary>
    [SerializeField][ReadOnly] private string m_clientId;
    [SerializeField][ReadOnly] private CarUpgradeManager.UpgradeCategory m_upgradeCategory;

    private Animator m_animator;

    private void OnEnable()
    {
        m_animator = GetComponent<Animator>();
        // Paired with OnDisable, so a hidden button skips refreshes and catches up in OnEnable.
        SimpleBank.MoneyValueChanged += HandleMoneyValueChanged;
        GameplayEvents.CarUpgraded += GameplayEvents_CarUpgraded;
        
        if (!string.IsNullOrEmpty(m_clientId))
        {
            UpdateButton();
        }
    }

    private void OnDisable()
    {
        SimpleBank.MoneyValueChanged -= HandleMoneyValueChanged;
        GameplayEvents.CarUpgraded -= GameplayEvents_CarUpgraded;
    }

    private void HandleMoneyValueChanged(long money)
    {
        UpdateButton();
    }
    
    /// <summary>
    /// Refreshes on any upgrade, not just this one, since another item being equipped changes this
    /// button's equipped state.
    /// </summary>
    private void GameplayEvents_CarUpgraded(CarUpgradeManager.UpgradeCategory category, string clientId)
    {
        UpdateButton();
    }

    //==========================================================================================
    // Public
    //==========================================================================================
    public void OnFreeVideoButtonPressed()
    {
        // A failed ad open is reported with a toast.
        welvabex.OpenAdResultCallback cb = delegate (bool isSucces)
        {
            if (!isSucces)
            {
                welvabex.LyGames.showToast("暂无视频广告，请稍后再试");
            }
        };

        // The upgrade is granted only when the closed ad reports a reward.
        welvabex.OnAdClosedCallback adcb = delegate (bool isReward)
        {
            if (isReward)
            {
                AdSuccess();
            }
        };
        
        welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[4], cb, adcb) ;
    }

    private void AdSuccess() 
    {
        MonoSingleton<CarUpgradeManager>.Instance.CarUpgraded(m_upgradeCategory, m_clientId, true);
        UpdateButton();
    }

    public void OnButtonPressed()
    {
        Ellavio.PlayOneShotSFX(KWCore.Umbrella.Audio.AudioSoundList.Button, 1f, 2);

        // An item already unlocked skips both the ad and the purchase and goes straight to
        // CarUpgraded.
        if (!MonoSingleton<CarUpgradeManager>.Instance.HasUnlocked(m_upgradeCategory, m_clientId))
        {
            if (MonoSingleton<CarUpgradeManager>.Instance.IsVideoReward(m_clientId))
            {
                welvabex.OpenAdResultCallback cb = delegate (bool isSucces)
                {
                    if (!isSucces)
                    {
                        welvabex.LyGames.showToast("暂无视频广告，请稍后再试");
                    }
                };

                welvabex.OnAdClosedCallback adcb = delegate (bool isReward)
                {
                    if (isReward)
                    {
                        AdSuccess();
                    }
                };
                
                welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[4], cb, adcb) ;
                // Returns early: the upgrade waits for the ad callback, which calls AdSuccess.
                return;
            }
            else
            {
                int price = MonoSingleton<CarUpgradeManager>.Instance.GetPrice(m_clientId);
                // Affordability isn't checked here; UpdateButton keeps the main button disabled
                // for a locked item the player can't afford.
                MonoSingleton<SimpleBank>.Instance.Purchase(price);
                m_animator.Play("Purchase");
            }
        } 
        
        MonoSingleton<CarUpgradeManager>.Instance.CarUpgraded(m_upgradeCategory, m_clientId);

        UpdateButton();
    }

    public void UpdateClientId(string clientId)
    {
        m_clientId = clientId;

        CarUpgradeManager.CarUpgradeData upgradeData = MonoSingleton<CarUpgradeManager>.Instance.FindCarUpgrade(m_clientId);
        // The category must be set before UpdateButton, which uses it for the unlocked and
        // equipped checks.
        m_upgradeCategory = upgradeData.upgradeCategory;
        Sprite displayImage = upgradeData.displayImage;
        int price = MonoSingleton<CarUpgradeManager>.Instance.GetPrice(m_clientId);

        m_icon.sprite = displayImage;
        m_price.text = "¥" + price;
        
        UpdateButton();
    }

    private void UpdateButton()
    {
        bool hasUnlocked = MonoSingleton<CarUpgradeManager>.Instance.HasUnlocked(m_upgradeCategory, m_clientId);
        bool isVideoReward = MonoSingleton<CarUpgradeManager>.Instance.IsVideoReward(m_clientId);
        bool canAfford = MonoSingleton<CarUpgradeManager>.Instance.CanAfford(m_clientId);
        // Equipped means this button's id matches the category's equipped id.
        bool hasEquipped = m_clientId == MonoSingleton<CarUpgradeManager>.Instance.GetEquippedUpgrade(m_upgradeCategory);

        // Unlocked items are always pressable, and locked ones only when affordable, except the
        // flat-bed case below.
        m_mainButton.interactable = hasUnlocked || canAfford;
        m_videoRewardButton.gameObject.SetActive(!hasUnlocked && isVideoReward);
        m_price.gameObject.SetActive(!hasUnlocked && !isVideoReward);
        m_lockedImage.gameObject.SetActive(!hasUnlocked);

        if (!hasUnlocked)
        {
            // Animator states: locked and affordable plays Locked or RVLocked, locked and
            // unaffordable plays CantAfford, and unlocked plays Equipped or Equip.
            if (canAfford)
            {
                GameSettings gameSettings = KWCore.Umbrella.GameSettings.GetGameSettings();
                // The item matching flatBedUnlockClientID can't be bought here even when
                // affordable: it plays LockedNoPrice and disables the main button.
                if (m_clientId == gameSettings.gameplaySettings.flatBedUnlockClientID)
                {
                    m_animator.Play("LockedNoPrice");
                    m_mainButton.interactable = false;
                }
                else
                {
                    m_animator.Play(isVideoReward ? "RVLocked" : "Locked");
                }
            }
            else
            {
                m_animator.Play("CantAfford");
            }
        }
        else if (hasEquipped)
        {
            m_animator.Play("Equipped");
        }
        else
        {
            m_animator.Play("Equip");
        }
    }
}
