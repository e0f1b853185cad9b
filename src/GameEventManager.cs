/*
 * Acts as a static hub where gameplay, power-up, store and UI code publish and subscribe to shared
 * events without holding references to each other. Subscribers attach handlers to the static
 * events, and publishers call the matching raising method. That method checks for subscribers and
 * invokes them synchronously, in subscription order, on the caller's thread. For example,
 * EnemyDetector raises fire-stick, avoided and collected in that order, so handlers see them in
 * that sequence. Static events keep every attached handler, and its target object, reachable until
 * the handler is removed.
 */
using UnityEngine;
using UnityEngine.Purchasing;
 
public static class GameEventManager
{
    /// <summary>
    /// Several of these delegate types share one signature. A matching method converts to any of
    /// them, but each event accepts only its own declared type.
    /// </summary>
    public delegate void GameEvent();
    public delegate void LogicEvent(int index);
    public delegate void CollectionEvent(string collectTag); 
    public delegate void PowerUpType(PowerupTypes powerUpType);
    public delegate void DisablePowerUp(PowerupTypes powerUpType);
    public delegate void FireStickPowerUp(string obstacleName, Vector3 pos);
    public delegate void ResetSpecialItems();
    public delegate void ResetSpecialUIItems();
    public delegate void SpecialItemForUnlock();

    public delegate void CoinsTenPurchase();
    public delegate void Coins5Purchase();
    public delegate void Coins2Purchase();


    /// <summary>
    /// Carries the whole product array at once, so a handler gets every product in one call.
    /// </summary>
    public delegate void PriceList(Product[] products);
    public static event GameEvent GamePaused;
    public static event GameEvent GameResumed;
    public static event GameEvent TrophyShow;
    public static event GameEvent TrophyShowAuto;
    public static event GameEvent VideoComopleted;
    public static event GameEvent ObstacleAvoided;
    public static event GameEvent StartBG;
    public static event GameEvent StopBG;
    public static event GameEvent CollectCoin;
    public static event GameEvent RunNow;
    public static event GameEvent GameOver;
    public static event GameEvent ProductPurchased;
    public static event GameEvent PlayerHit;
    public static event GameEvent ResetEnemyBrackets;
    public static event LogicEvent ObstacleCollected;
   
    public static event CollectionEvent CollectAnItem; 
    public static event System.Action<int>MapControllerCall;
    public static event PriceList OnPriceEvent;
    /// <summary>
    /// specialMeatScoreEvent and purchasedItem are public delegate fields rather than events.
    /// Outside code can invoke them directly or replace all handlers with a plain assignment, while
    /// the event members allow only += and -= from outside.
    /// </summary>
    public static System.Action<int> specialMeatScoreEvent;
    public static System.Action<Product> purchasedItem;

    public static event PowerUpType PowerUpApply;
    public static event DisablePowerUp DisablePowerUpEvent;
    public static event FireStickPowerUp FireStickPowerupApplied;
    public static event GameEvent GameStart;
    public static event ResetSpecialItems ResetFreeCharacterCollectionItems;
    public static event SpecialItemForUnlock CollectSpecialItem;

    public static event ResetSpecialUIItems ResetCharUnlockUI;


    public static event CoinsTenPurchase Purchase10kCoins;
    public static event Coins5Purchase Purchase5kCoins;
    public static event Coins2Purchase Purchase2kCoins;
    
    public static void TriggerPriceList(Product[] products)
    {
       
        // The null check lets a raise happen safely when nobody has subscribed, because invoking a
        // null delegate throws NullReferenceException. Each raising method below repeats this
        // check.
        if(OnPriceEvent != null)
        {
            // If a handler throws, the exception reaches the caller and handlers later in the list
            // do not run.
            OnPriceEvent(products);
        }
    }
    /// <summary>
    /// Raises MapControllerCall and passes charID through unchanged.
    /// </summary>
    public static void MapControllCall(int charID)
    {
        if (MapControllerCall != null)
        {
            MapControllerCall(charID);
        }
    }
    /// <summary>
    /// Invokes the specialMeatScoreEvent field, so it also reaches handlers assigned to the field
    /// directly.
    /// </summary>
    public static void TriggerMeatEvent(int score)
    {
        if (specialMeatScoreEvent != null)
        {
            specialMeatScoreEvent(score);
        }
    }
    
    /// <summary>
    /// The three coin-bundle sizes are separate events, so a handler attached to one size never
    /// runs for another.
    /// </summary>
    public static void Trigger10KCoinsPurchased()
    {
        if(Purchase10kCoins != null)
        {
            Purchase10kCoins();
        }
    }
    
    public static void Trigger5KCoinsPurchased()
    {
        if(Purchase5kCoins != null)
        {
            Purchase5kCoins();
        }
    }
    
    public static void Trigger2KCoinsPurchased()
    {
        if(Purchase2kCoins != null)
        {
            Purchase2kCoins();
        }
    }
   
    /// <summary>
    /// Apply and disable are separate events with the same PowerupTypes argument; a listener on one
    /// receives nothing from the other.
    /// </summary>
    public static void TriggerPowerUp(PowerupTypes powerUpType)
    {
        if (PowerUpApply != null)
        {
            PowerUpApply(powerUpType);

        }
    }
   public static void TriggerDisablePowerUp(PowerupTypes powerUpType)
    {
        if (DisablePowerUpEvent != null)
        {
            DisablePowerUpEvent(powerUpType);
        }
    }

   /// <summary>
   /// EnemyDetector calls this with the obstacle's name and its parent's world position, which it
   /// reads before deactivating that parent.
   /// </summary>
   public static void TriggerFireStickApplied(string obstacleName, Vector3 pos)
    {
        if (FireStickPowerupApplied != null)
        {
            FireStickPowerupApplied(obstacleName,pos);
        }
    }
    

    public static void TriggerGameStart()
    {
        if(GameStart != null)
        {
            GameStart();
        }
    }

    public static void TriggerResetFreeCharacterItems()
    {
        if (ResetFreeCharacterCollectionItems != null)
        {
            ResetFreeCharacterCollectionItems();
        }
    }

    public static void TriggerCollectedSpecialItem()
    {
        if (CollectSpecialItem != null)
        {
            CollectSpecialItem();
        }
    }

    public static void TriggerGamePaused()
    {
        if(GamePaused != null)
        {
            GamePaused();
        }
    }

    public static void TriggerGameResumed()
    {
        if (GameResumed != null)
        {
            GameResumed();
        }
    }

    public static void TriggerTrophyShow()
    {
        if(TrophyShow != null)
        {
            TrophyShow();
        }
    }

    public static void TriggerTrophyShowAuto()
    {
        if (TrophyShowAuto != null)
        {
            TrophyShowAuto();

        }
    }

    public static void TriggerVideoComopleted()
    {
        if(VideoComopleted != null)
        {
            VideoComopleted();
        }
    }

    public static void TriggerObstacleAvoided()
    {
        if (ObstacleAvoided != null)
        {
            ObstacleAvoided();
        }
    }

    public static void TriggerStartBG()
    {
        if (StartBG != null)
        {
            StartBG();
        }
    }

    public static void TriggerStopBG()
    {
        if (StopBG != null)
        {
            StopBG();
        }
    }

    public static void TriggerCollectCoin()
    {
        if (CollectCoin != null)
        {
            CollectCoin();
        }
    }

    public static void TriggerRunNow()
    {
        if (RunNow != null)
        {
            RunNow();
        }
    }


    public static void TriggerGameOver()
    {
        if (GameOver != null)
        {
            GameOver();
        }
    }
    public static void TriggerCollectionOfItem(string tag)
    {
        if(CollectAnItem != null)
        {
            CollectAnItem(tag);
        }
    }
    public static void TriggerProductPurchased()
    {
        if(ProductPurchased != null)
        {
            ProductPurchased();
        }
    }

    public static void TriggerPlayerHit()
    {
        if (PlayerHit != null)
        {
            PlayerHit();
        }
    }

    /// <summary>
    /// Internal, so only code in the same assembly can raise ResetEnemyBrackets, though any code
    /// can subscribe to it.
    /// </summary>
    internal static void TriggerResetEnemyBrackets()
    {
        if(ResetEnemyBrackets != null)
        {
            ResetEnemyBrackets();
        }
    }

    /// <summary>
    /// Receives the obstacle's number, which EnemyDetector parses from its parent GameObject's
    /// name.
    /// </summary>
    public static void TriggerObstacleCollected (int index)
    {
        if (ObstacleCollected != null)
        {
            ObstacleCollected(index);
        }
    }
    
    public static void TriggerCharUnlockUI()
    {
        if(ResetCharUnlockUI != null)
        {
            ResetCharUnlockUI();
        }
    }

    
}
