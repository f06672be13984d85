/*
 * Counts gameplay statistics in static counters and announces each change through static events,
 * so listeners can react without holding a reference to any instance. Each public method updates
 * one counter (MoneyAcquired adds a quantity instead) and then raises its matching event only when
 * that event has subscribers. Because the counter changes before the event fires, handlers see the
 * updated value. Totals and per-character boss counters are independent, so a caller that wants
 * both to move must call both methods. Subscribers stay referenced by these static events until
 * they remove their handlers.
 */
using UnityEngine;

public class GlobalStats : MonoBehaviour {

    /// <summary>
    /// Each statistic has its own delegate type, so a listener subscribes only to the event it
    /// cares about; all but the money delegate take no arguments.
    /// </summary>
    public delegate void OnDanteKill();
    public static event OnDanteKill onDanteKill;

    public delegate void OnLyleKill();
    public static event OnLyleKill onLyleKill;

    public delegate void OnWyattKill();
    public static event OnWyattKill onWyattKill;

    public delegate void OnSlashKill();
    public static event OnSlashKill onSlashKill;

    public delegate void OnGroundbashKill();
    public static event OnGroundbashKill onGroundbashKill;

    public delegate void OnSmashingTornadoKill();
    public static event OnSmashingTornadoKill onSmashingTornadoKill;
    
    public delegate void OnEarthquakeKill();
    public static event OnEarthquakeKill onEarthquakeKill;

    public delegate void OnFireballKill();
    public static event OnFireballKill onFireballKill;

    public delegate void OnFrostboltKill();
    public static event OnFrostboltKill onFrostboltKill;

    public delegate void OnChainlightningKill();
    public static event OnChainlightningKill onChainlightningKill;
    
    public delegate void OnFlamewaveKill();
    public static event OnFlamewaveKill onFlamewaveKill;
    
    public delegate void OnRainoffireKill();
    public static event OnRainoffireKill onRainoffireKill;

    public delegate void OnAutoshotKill();
    public static event OnAutoshotKill onAutoshotKill;
    
    public delegate void OnMultishotKill();
    public static event OnMultishotKill onMultishotKill;
    
    public delegate void OnRocketlauncherKill();
    public static event OnRocketlauncherKill onRocketlauncherKill;

    public delegate void OnMinelauncherKill();
    public static event OnMinelauncherKill onMinelauncherKill;

    public delegate void OnGrenadelauncherKill();
    public static event OnGrenadelauncherKill onGrenadelauncherKill;

    public delegate void OnBabyDragonKill();
    public static event OnBabyDragonKill onBabyDragonKill;

    public delegate void OnBearsKill();
    public static event OnBearsKill onBearsKill;

    public delegate void OnMageKill();
    public static event OnMageKill onMageKill;

    public delegate void OnPlantKill();
    public static event OnPlantKill onPlantKill;

    public delegate void OnTrollKill();
    public static event OnTrollKill onTrollKill;

    public delegate void OnVomitTrollKill();
    public static event OnVomitTrollKill onVomitTrollKill;

    public delegate void OnZombieKill();
    public static event OnZombieKill onZombieKill;

    /// <summary>
    /// Raised by BossDragonKill alone; it does not fire when one of the three per-character dragon
    /// events that follow is raised, nor do they fire with it.
    /// </summary>
    public delegate void OnBossDragonKill();
    public static event OnBossDragonKill onBossDragonKill;

    public delegate void OnBossDragonDanteKill();
    public static event OnBossDragonDanteKill onBossDragonDanteKill;
    
    public delegate void OnBossDragonLyleKill();
    public static event OnBossDragonLyleKill onBossDragonLyleKill;
    
    public delegate void OnBossDragonWyattKill();
    public static event OnBossDragonWyattKill onBossDragonWyattKill;

    public delegate void OnBossMedusaKill();
    public static event OnBossMedusaKill onBossMedusaKill;
    
    public delegate void OnBossMedusaDanteKill();
    public static event OnBossMedusaDanteKill onBossMedusaDanteKill;
    
    public delegate void OnBossMedusaLyleKill();
    public static event OnBossMedusaLyleKill onBossMedusaLyleKill;
    
    public delegate void OnBossMedusaWyattKill();
    public static event OnBossMedusaWyattKill onBossMedusaWyattKill;

    public delegate void OnBossBountyhunterKill();
    public static event OnBossBountyhunterKill onBossBountyhunterKill;
    
    public delegate void OnBossBountyhunterDanteKill();
    public static event OnBossBountyhunterDanteKill onBossBountyhunterDanteKill;
    
    public delegate void OnBossBountyhunterLyleKill();
    public static event OnBossBountyhunterLyleKill onBossBountyhunterLyleKill;
    
    public delegate void OnBossBountyhunterWyattKill();
    public static event OnBossBountyhunterWyattKill onBossBountyhunterWyattKill;
    
    /// <summary>
    /// Shop events, raised by WeaponBought and PotionBought after their counters grow.
    /// </summary>
    public delegate void OnWeaponBought();
    public static event OnWeaponBought onWeaponBought;

    public delegate void OnPotionBought();
    public static event OnPotionBought onPotionBought;
    
    /// <summary>
    /// Separate from the general and chain level events below; none of the level methods calls
    /// another, so each must be invoked on its own.
    /// </summary>
    public delegate void OnLevelPlayedDante();
    public static event OnLevelPlayedDante onLevelPlayedDante;

    public delegate void OnLevelPlayedLyle();
    public static event OnLevelPlayedLyle onLevelPlayedLyle;
    
    public delegate void OnLevelPlayedWyatt();
    public static event OnLevelPlayedWyatt onLevelPlayedWyatt;

    /// <summary>
    /// Raised by LevelPlayed, which counts into levelsWon rather than into any of the levelsPlayed
    /// counters.
    /// </summary>
    public delegate void OnLevelPlayed();
    public static event OnLevelPlayed onLevelPlayed;

    /// <summary>
    /// Raised only while a streak continues; when the streak breaks, the count resets without
    /// raising this event.
    /// </summary>
    public delegate void OnLevelPlayedChain();
    public static event OnLevelPlayedChain onLevelPlayedChain;

    /// <summary>
    /// Location events whose methods count into hqLevelWon, schoolLevelWon and forestLevelWon
    /// respectively.
    /// </summary>
    public delegate void OnHQPlayed();
    public static event OnHQPlayed onHQPlayed;

    public delegate void OnSchoolPlayed();
    public static event OnSchoolPlayed onSchoolPlayed;

    public delegate void OnForestPlayed();
    public static event OnForestPlayed onForestPlayed;

    /// <summary>
    /// The only delegate with an argument: handlers receive the amount just added, not the running
    /// total held in moneyAcquired.
    /// </summary>
    public delegate void OnMoneyAcquired(int quantity);
    public static event OnMoneyAcquired onMoneyAcquired;

    public delegate void OnLevelUp();
    public static event OnLevelUp onLevelUp;

    public delegate void OnHatEquip();
    public static event OnHatEquip onHatEquip;

    /// <summary>
    /// Counters are public and static, so any script can also write them directly; the methods in
    /// this class only ever add to them, apart from the streak reset.
    /// </summary>
    public static int danteKills = 0;
    public static int lyleKills = 0;
    public static int wyattKills = 0;
    public static int slashKills = 0;
    public static int groundBashKills = 0;
    public static int smashingTornadoKills = 0;
    public static int earthquakeKills = 0;
    public static int fireballKills = 0;
    public static int frostboltKills = 0;
    public static int chainLightningKills = 0;
    public static int flamewaveKills = 0;
    public static int rainOfFireKills = 0;
    public static int autoShotKills = 0;
    public static int multiShotKills = 0;
    public static int rocketLauncherKills = 0;
    public static int mineLauncherKills = 0;
    public static int grenadeKills = 0;
    public static int babyDragonKills = 0;
    public static int bearsKills = 0;
    public static int mageKills = 0;
    public static int plantKills = 0;
    public static int trollKills = 0;
    public static int vomitTrollKills = 0;
    public static int zombieKills = 0;

    /// <summary>
    /// Per-character boss counters; each moves only through its own method and is never summed into
    /// the plain boss totals further down.
    /// </summary>
    public static int bossDragonKillsDante = 0;
    public static int bossDragonKillsLyle = 0;
    public static int bossDragonKillsWyatt = 0;
    public static int bossBountyHunterKillsDante = 0;
    public static int bossBountyHunterKillsWyatt = 0;
    public static int bossBountyHunterKillsLyle = 0;
    public static int bossMedusaKillsDante = 0;
    public static int bossMedusaKillsWyatt = 0;
    public static int bossMedusaKillsLyle = 0;
    /// <summary>
    /// Plain boss totals, counted by BossDragonKill, BossBountyhunterKill and BossMedusaKill
    /// independently of the per-character counters above.
    /// </summary>
    public static int bossDragonKills = 0;
    public static int bossBountyHunterKills = 0;
    public static int bossMedusaKills = 0;

    /// <summary>
    /// Counted by LevelPlayedDante, LevelPlayedLyle and LevelPlayedWyatt; LevelPlayed does not
    /// touch these.
    /// </summary>
    public static int levelsPlayedDante = 0;
    public static int levelsPlayedLyle = 0;
    public static int levelsPlayedWyatt = 0;

    /// <summary>
    /// Read by LevelPlayedChain to choose between extending and resetting the streak; nothing in
    /// this class writes it, so callers must set it before that call.
    /// </summary>
    public static bool lastLevelWon = false;
    /// <summary>
    /// Current streak length, grown or zeroed only by LevelPlayedChain.
    /// </summary>
    public static int levelsWonInARoll = 0;
    /// <summary>
    /// Incremented by LevelPlayed; this is a different static field from GlobalProgress.levelsWon
    /// despite the shared name.
    /// </summary>
    public static int levelsWon = 0;

    /// <summary>
    /// Location counters, filled by HQPlayed, SchoolPlayed and ForestPlayed.
    /// </summary>
    public static int schoolLevelWon = 0;
    public static int hqLevelWon = 0;
    public static int forestLevelWon = 0;
    public static int levelUps = 0;
    public static int weaponsBought = 0;
    public static int potionsBought = 0;
    public static int hatsEquipped = 0;
    /// <summary>
    /// Running sum of every quantity passed to MoneyAcquired; it falls if a negative quantity is
    /// passed, and in C#'s default unchecked arithmetic it wraps past int.MaxValue.
    /// </summary>
    public static int moneyAcquired = 0;

    /// <summary>
    /// The counter goes first and the event second, so a handler that reads danteKills sees this
    /// kill already counted; with no subscribers the event is null, hence the check before
    /// invoking.
    /// </summary>
    public static void DanteKill()
    {
        danteKills++;
        if (onDanteKill != null)
        {
            onDanteKill();
        }
    }

    /// <summary>
    /// Same increment-then-raise shape as DanteKill, applied to lyleKills and onLyleKill.
    /// </summary>
    public static void LyleKill()
    {
        lyleKills++;
        if (onLyleKill != null)
        {
            onLyleKill();
        }
    }

    /// <summary>
    /// Same shape again, for wyattKills and onWyattKill.
    /// </summary>
    public static void WyattKill()
    {
        wyattKills++;
        if (onWyattKill != null)
        {
            onWyattKill();
        }
    }

    /// <summary>
    /// Skill kills begin here, with one counter and one event per skill and the same
    /// increment-then-raise order.
    /// </summary>
    public static void SlashKill()
    {
        slashKills++;
        if (onSlashKill != null)
        {
            onSlashKill();
        }
    }
    public static void GroundbashKill()
    {
        groundBashKills++;
        if (onGroundbashKill != null)
        {
            onGroundbashKill();
        }
    }
    public static void SmashingTornadoKill()
    {
        smashingTornadoKills++;
        if (onSmashingTornadoKill != null)
        {
            onSmashingTornadoKill();
        }
    }
    public static void EarthquakeKill()
    {
        earthquakeKills++;
        if (onEarthquakeKill != null)
        {
            onEarthquakeKill();
        }
    }
    /// <summary>
    /// Spell kills follow the same shape, each counter paired with the event of matching name.
    /// </summary>
    public static void FireballKill()
    {
        fireballKills++;
        if (onFireballKill != null)
        {
            onFireballKill();
        }
    }
    public static void FrostboltKill()
    {
        frostboltKills++;
        if (onFrostboltKill != null)
        {
            onFrostboltKill();
        }
    }
    public static void ChainlightningKill()
    {
        chainLightningKills++;
        if (onChainlightningKill != null)
        {
            onChainlightningKill();
        }
    }
    public static void FlamewaveKill()
    {
        flamewaveKills++;
        if (onFlamewaveKill != null)
        {
            onFlamewaveKill();
        }
    }
    public static void RainoffireKill()
    {
        rainOfFireKills++;
        if (onRainoffireKill != null)
        {
            onRainoffireKill();
        }
    }
    /// <summary>
    /// Ranged weapon kills; GrenadelauncherKill below counts into grenadeKills, whose name differs
    /// from the method's.
    /// </summary>
    public static void AutoshotKill()
    {
        autoShotKills++;
        if (onAutoshotKill != null)
        {
            onAutoshotKill();
        }
    }
    public static void MultishotKill()
    {
        multiShotKills++;
        if (onMultishotKill != null)
        {
            onMultishotKill();
        }
    }
    public static void RocketlauncherKill()
    {
        rocketLauncherKills++;
        if (onRocketlauncherKill != null)
        {
            onRocketlauncherKill();
        }
    }
    public static void MinelauncherKill()
    {
        mineLauncherKills++;
        if (onMinelauncherKill != null)
        {
            onMinelauncherKill();
        }
    }
    public static void GrenadelauncherKill()
    {
        grenadeKills++;
        if (onGrenadelauncherKill != null)
        {
            onGrenadelauncherKill();
        }
    }
    /// <summary>
    /// Enemy-type kills begin here; each method counts one enemy kind and raises that kind's event.
    /// </summary>
    public static void BabyDragonKill()
    {
        babyDragonKills++;
        if (onBabyDragonKill != null)
        {
            onBabyDragonKill();
        }
    }
    public static void BearsKill()
    {
        bearsKills++;
        if (onBearsKill != null)
        {
            onBearsKill();
        }
    }
    public static void MageKill()
    {
        mageKills++;
        if (onMageKill != null)
        {
            onMageKill();
        }
    }
    public static void PlantKill()
    {
        plantKills++;
        if (onPlantKill != null)
        {
            onPlantKill();
        }
    }
    public static void TrollKill()
    {
        trollKills++;
        if (onTrollKill != null)
        {
            onTrollKill();
        }
    }
    public static void VomitTrollKill()
    {
        vomitTrollKills++;
        if (onVomitTrollKill != null)
        {
            onVomitTrollKill();
        }
    }
    public static void ZombieKill()
    {
        zombieKills++;
        if (onZombieKill != null)
        {
            onZombieKill();
        }
    }

    /// <summary>
    /// Bumps only the plain dragon total; counting a per-character dragon kill as well needs
    /// BossDragonDanteKill, BossDragonLyleKill or BossDragonWyattKill called separately.
    /// </summary>
    public static void BossDragonKill()
    {
        bossDragonKills++;
        if (onBossDragonKill != null)
        {
            onBossDragonKill();
        }
    }

    /// <summary>
    /// Bumps only bossDragonKillsDante and leaves bossDragonKills unchanged.
    /// </summary>
    public static void BossDragonDanteKill()
    {
        bossDragonKillsDante++;
        if (onBossDragonDanteKill != null)
        {
            onBossDragonDanteKill();
        }
    }
    
    public static void BossDragonLyleKill()
    {
        bossDragonKillsLyle++;
        if (onBossDragonLyleKill != null)
        {
            onBossDragonLyleKill();
        }
    }
    
    public static void BossDragonWyattKill()
    {
        bossDragonKillsWyatt++;
        if (onBossDragonWyattKill != null)
        {
            onBossDragonWyattKill();
        }
    }
    /// <summary>
    /// The Medusa methods mirror the dragon ones: the total and the per-character counters are
    /// updated by separate calls.
    /// </summary>
    public static void BossMedusaKill()
    {
        bossMedusaKills++;
        if (onBossMedusaKill != null)
        {
            onBossMedusaKill();
        }
    }
    
    public static void BossMedusaDanteKill()
    {
        bossMedusaKillsDante++;
        if (onBossMedusaDanteKill != null)
        {
            onBossMedusaDanteKill();
        }
    }
    
    public static void BossMedusaLyleKill()
    {
        bossMedusaKillsLyle++;
        if (onBossMedusaLyleKill != null)
        {
            onBossMedusaLyleKill();
        }
    }
    
    public static void BossMedusaWyattKill()
    {
        bossMedusaKillsWyatt++;
        if (onBossMedusaWyattKill != null)
        {
            onBossMedusaWyattKill();
        }
    }
    
    /// <summary>
    /// The bounty hunter methods follow the same split, with the total in bossBountyHunterKills and
    /// the per-character counts in their own fields.
    /// </summary>
    public static void BossBountyhunterKill()
    {
        bossBountyHunterKills++;
        if (onBossBountyhunterKill != null)
        {
            onBossBountyhunterKill();
        }
    }

    public static void BossBountyhunterDanteKill()
    {
        bossBountyHunterKillsDante++;
        if (onBossBountyhunterDanteKill != null)
        {
            onBossBountyhunterDanteKill();
        }
    }

    public static void BossBountyhunterLyleKill()
    {
        bossBountyHunterKillsLyle++;
        if (onBossBountyhunterLyleKill != null)
        {
            onBossBountyhunterLyleKill();
        }
    }

    public static void BossBountyhunterWyattKill()
    {
        bossBountyHunterKillsWyatt++;
        if (onBossBountyhunterWyattKill != null)
        {
            onBossBountyhunterWyattKill();
        }
    }
    
    /// <summary>
    /// Counts purchases rather than spending; money is tracked only through MoneyAcquired.
    /// </summary>
    public static void WeaponBought()
    {
        weaponsBought++;
        if (onWeaponBought != null)
        {
            onWeaponBought();
        }
    }
    
    public static void PotionBought()
    {
        potionsBought++;
        if (onPotionBought != null)
        {
            onPotionBought();
        }
    }
    
    /// <summary>
    /// Per-character play counters, each raising only its own event.
    /// </summary>
    public static void LevelPlayedDante()
    {
        levelsPlayedDante++;
        if (onLevelPlayedDante != null)
        {
            onLevelPlayedDante();
        }
    }
    
    public static void LevelPlayedLyle()
    {
        levelsPlayedLyle++;
        if (onLevelPlayedLyle != null)
        {
            onLevelPlayedLyle();
        }
    }
    
    public static void LevelPlayedWyatt()
    {
        levelsPlayedWyatt++;
        if (onLevelPlayedWyatt != null)
        {
            onLevelPlayedWyatt();
        }
    }

    /// <summary>
    /// Counts a win into levelsWon and raises onLevelPlayed; it leaves the per-character
    /// levelsPlayed counters and the streak untouched.
    /// </summary>
    public static void LevelPlayed()
    {
        levelsWon++;
        if (onLevelPlayed != null)
        {
            onLevelPlayed();
        }
    }
    
    /// <summary>
    /// Call after lastLevelWon is set for the level just finished. For example, with
    /// levelsWonInARoll at 2, lastLevelWon true makes it 3 and raises onLevelPlayedChain, while
    /// false sets it to 0 and raises nothing.
    /// </summary>
    public static void LevelPlayedChain()
    {
        if (lastLevelWon)
        {
            levelsWonInARoll++;
            if (onLevelPlayedChain != null)
            {
                onLevelPlayedChain();
            }
        }
        else
        {
            // A loss ends the streak without an event, so chain listeners never learn of the
            // reset.
            levelsWonInARoll = 0;
        }
    }

    /// <summary>
    /// Counts into hqLevelWon and raises onHQPlayed; the school and forest methods below do the
    /// same for their own fields.
    /// </summary>
    public static void HQPlayed()
    {
        hqLevelWon++;
        if (onHQPlayed != null)
        {
            onHQPlayed();
        }
    }

    public static void SchoolPlayed()
    {
        schoolLevelWon++;
        if (onSchoolPlayed != null)
        {
            onSchoolPlayed();
        }
    }

    public static void ForestPlayed()
    {
        forestLevelWon++;
        if (onForestPlayed != null)
        {
            onForestPlayed();
        }
    }

    /// <summary>
    /// Adds quantity exactly as given, with no check for zero or negative values, then passes that
    /// same quantity, not the new total, to handlers.
    /// </summary>
    public static void MoneyAcquired(int quantity)
    {
        moneyAcquired += quantity;
        if (onMoneyAcquired != null)
        {
            onMoneyAcquired(quantity);
        }
    }

    /// <summary>
    /// Counts level-ups one at a time; a multi-level jump needs one call per level for the counter
    /// to match.
    /// </summary>
    public static void LevelUp()
    {
        levelUps++;
        if (onLevelUp != null)
        {
            onLevelUp();
        }
    }

    /// <summary>
    /// Counts every equip call, so equipping the same hat twice adds two.
    /// </summary>
    public static void HatEquip()
    {
        hatsEquipped++;
        if (onHatEquip != null)
        {
            onHatEquip();
        }
    }
}
