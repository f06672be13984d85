/*
 * Holds the game's localized interface strings in one static table and puts them onto NGUI labels.
 * SetLanguage must run first: it records the language code, builds a new dictionary, and fills it
 * from the one block whose code string matches exactly. GetString, SetNGUIString and
 * ConvertNGUIString then read that shared state. When the current code is "ar", each reader passes
 * the text through PersianCharacterPatcher.Patch, and the two label methods also swap the label's
 * font and move left-anchored pivots to the right. Lookups use the dictionary indexer, so a
 * missing key throws instead of returning a default.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityPersianPatcher;
using UnityArabicSupport;

/// <summary>
/// The class is static, so the app has one active language and one table at a time. Every field is
/// public, so other code can read the table directly or overwrite it and the language code without
/// going through SetLanguage. The readers below act on whatever these fields hold at the moment
/// they are called.
/// </summary>
public static class LanguageDictionary {
	/// <summary>
	/// Starts false and is set to true only inside SetLanguage, before any entry is added. It
	/// becomes true even when the code matches no block. It therefore records that a choice was
	/// made, not that the table holds anything.
	/// </summary>
	public static bool languageSelected = false;
	/// <summary>
	/// Null until SetLanguage first runs. The readers compare it with "ar" to choose the Arabic
	/// path. Null or any other value, including "AR" in a different case, takes the plain path,
	/// because string == is an ordinal, case-sensitive comparison.
	/// </summary>
	public static string currentLanguage;
	/// <summary>
	/// Null until the first SetLanguage call, so GetString, SetNGUIString and ConvertNGUIString
	/// throw NullReferenceException if called earlier. Each SetLanguage call assigns a brand-new
	/// dictionary rather than clearing this one. Any reference taken earlier therefore keeps the
	/// previous language's entries.
	/// </summary>
	public static Dictionary<string, string> stringValues;
	
	/// <summary>
	/// Builds the table for one language code by exact, case-sensitive equality against eight
	/// literals: "en", "ptbr", "es", "fr", "it", "rs", "tk" and "ar". A code that matches none, or
	/// null, leaves an empty dictionary, after which every lookup throws KeyNotFoundException.
	/// Calling it again with the same code rebuilds the whole table from scratch.
	/// </summary>
	public static void SetLanguage (string language)
	{
		// Both fields are written before any entry is added. If an Add below throws partway, the
		// flag and the code already name the new language while the table holds only the entries
		// added before the failure.
		languageSelected = true;
		// Stored exactly as passed, with no trimming or case folding. The Arabic branches in the
		// readers depend on this field holding exactly "ar".
		currentLanguage = language;

		// A fresh dictionary is needed because Add throws ArgumentException for a key that is
		// already present. Refilling the previous table would fail on its first key; for example,
		// a second SetLanguage("en") would throw at "lv". The default comparer is ordinal and
		// case-sensitive, so "Dante10" and "dante10" would be separate keys.
		stringValues = new Dictionary<string, string> ();

		// The language blocks are independent if statements, not an else-if chain. One string can
		// equal at most one of the literals, so at most one block runs and the order of the blocks
		// does not change the result.
		if (language == "en") {
			// Every entry goes in through Add, which throws if the key is already present. A key
			// repeated within one block stops SetLanguage for that language at the repeat. The
			// same key in different blocks causes no conflict, because only one block fills a
			// given dictionary.
			stringValues.Add ("lv", "Lv.");
			// The equip family is three separate keys: "equip", "equipped" and "unequip". Each
			// button state looks up its own word, and no value is derived from another, so each
			// language must supply all three for those lookups to succeed.
			stringValues.Add ("equip", "Equip");
			stringValues.Add ("equipped", "Equipped");
			stringValues.Add ("unequip", "Unequip");
			stringValues.Add ("locked", "Locked");
			// The yes/no keys stay in English in all eight blocks while the values change; for
			// example, the fr block maps "yes" to "Oui". Callers therefore pass the same key
			// whatever language is active.
			stringValues.Add ("yes", "Yes");
			stringValues.Add ("no", "No");
			// This key is camelCase ("maxLevel"), while the mission keys further down start with a
			// capital letter. A lookup must reproduce the exact casing, because the comparer does
			// not fold case.
			stringValues.Add ("maxLevel", "MAX LEVEL");

			// Character-name keys are all lower case. Under the case-sensitive comparer this keeps
			// them distinct from capitalised mission prefixes such as "Dante10" and "Dantelevel1".
			// In this block each value is simply the name written with a capital.
			stringValues.Add ("dante", "Dante");
			stringValues.Add ("wyatt", "Wyatt");
			stringValues.Add ("lyle", "Lyle");

			// A single message with no placeholders, so it can be placed on a label as it is. It
			// needs no string.Format step before display.
			stringValues.Add ("noMoreMissions", "More missions comming soon");

			// Mission keys join a capitalised name with a count, and in this block the key's count
			// is the number shown in the text: "Dante25" reads "Kill 25 enemies ...". A key formed
			// by joining a name and a number has to match this spelling exactly; for example,
			// "Lyle" plus 50 must give "Lyle50".
			stringValues.Add ("Dante10", "Kill 10 enemies playing with Dante");
			stringValues.Add ("Dante15", "Kill 15 enemies playing with Dante");
			stringValues.Add ("Dante25", "Kill 25 enemies playing with Dante");
			stringValues.Add ("Dante50", "Kill 50 enemies playing with Dante");
			stringValues.Add ("Dante100", "Kill 100 enemies playing with Dante");
			// The three character groups use the same five counts: 10, 15, 25, 50 and 100. A count
			// outside that set, such as "Lyle20", has no entry, and looking it up throws
			// KeyNotFoundException.
			stringValues.Add ("Lyle10", "Kill 10 enemies playing with Lyle");
			stringValues.Add ("Lyle15", "Kill 15 enemies playing with Lyle");
			stringValues.Add ("Lyle25", "Kill 25 enemies playing with Lyle");
			stringValues.Add ("Lyle50", "Kill 50 enemies playing with Lyle");
			stringValues.Add ("Lyle100", "Kill 100 enemies playing with Lyle");
			stringValues.Add ("Wyatt10", "Kill 10 enemies playing with Wyatt");
			stringValues.Add ("Wyatt15", "Kill 15 enemies playing with Wyatt");
			stringValues.Add ("Wyatt25", "Kill 25 enemies playing with Wyatt");
			stringValues.Add ("Wyatt50", "Kill 50 enemies playing with Wyatt");
			stringValues.Add ("Wyatt100", "Kill 100 enemies playing with Wyatt");

			// Skill missions, with five entries per skill. Only the first letter of the skill part
			// is upper case ("Groundbash3", "Chainlightning5"). The description keys further down
			// use camelCase ("groundBashDesc"), so the same skill is spelled two ways depending on
			// which family of keys is wanted.
			stringValues.Add ("Strike5", "Kill 5 enemies using Strike");
			stringValues.Add ("Strike11", "Kill 11 enemies using Strike");
			stringValues.Add ("Strike18", "Kill 18 enemies using Strike");
			stringValues.Add ("Strike26", "Kill 26 enemies using Strike");
			stringValues.Add ("Strike35", "Kill 35 enemies using Strike");
			// The counts differ per skill: Strike uses 5, 11, 18, 26, 35, while Ground Bash uses
			// 3, 7, 12, 18, 25. A key cannot be formed from one skill's counts for another;
			// "Groundbash5", for instance, has no entry.
			stringValues.Add ("Groundbash3", "Kill 3 enemies using Ground Bash");
			stringValues.Add ("Groundbash7", "Kill 7 enemies using Ground Bash");
			stringValues.Add ("Groundbash12", "Kill 12 enemies using Ground Bash");
			stringValues.Add ("Groundbash18", "Kill 18 enemies using Ground Bash");
			stringValues.Add ("Groundbash25", "Kill 25 enemies using Ground Bash");
			stringValues.Add ("Painstorm7", "Kill 7 enemies using Pain Storm");
			stringValues.Add ("Painstorm15", "Kill 15 enemies using Pain Storm");
			stringValues.Add ("Painstorm24", "Kill 24 enemies using Pain Storm");
			stringValues.Add ("Painstorm34", "Kill 34 enemies using Pain Storm");
			stringValues.Add ("Painstorm45", "Kill 45 enemies using Pain Storm");
			// Earthquake uses the counts 10, 21, 33, 46, 60, the same as Grenade Mode further
			// down. Each has its own prefix, so the two sets never clash as dictionary keys.
			stringValues.Add ("Earthquake10", "Kill 10 enemies using Earthquake");
			stringValues.Add ("Earthquake21", "Kill 21 enemies using Earthquake");
			stringValues.Add ("Earthquake33", "Kill 33 enemies using Earthquake");
			stringValues.Add ("Earthquake46", "Kill 46 enemies using Earthquake");
			stringValues.Add ("Earthquake60", "Kill 60 enemies using Earthquake");
			stringValues.Add ("Fireball5", "Kill 5 enemies using Fireball");
			stringValues.Add ("Fireball11", "Kill 11 enemies using Fireball");
			stringValues.Add ("Fireball18", "Kill 18 enemies using Fireball");
			stringValues.Add ("Fireball26", "Kill 26 enemies using Fireball");
			stringValues.Add ("Fireball35", "Kill 35 enemies using Fireball");
			stringValues.Add ("Frostbolt3", "Kill 3 enemies using Frostbolt");
			stringValues.Add ("Frostbolt7", "Kill 7 enemies using Frostbolt");
			stringValues.Add ("Frostbolt12", "Kill 12 enemies using Frostbolt");
			stringValues.Add ("Frostbolt18", "Kill 18 enemies using Frostbolt");
			stringValues.Add ("Frostbolt25", "Kill 25 enemies using Frostbolt");
			stringValues.Add ("Chainlightning5", "Kill 5 enemies using Chain Lightning");
			stringValues.Add ("Chainlightning11", "Kill 11 enemies using Chain Lightning");
			stringValues.Add ("Chainlightning18", "Kill 18 enemies using Chain Lightning");
			stringValues.Add ("Chainlightning26", "Kill 26 enemies using Chain Lightning");
			stringValues.Add ("Chainlightning35", "Kill 35 enemies using Chain Lightning");
			stringValues.Add ("Flamewave6", "Kill 6 enemies using Flame Wave");
			stringValues.Add ("Flamewave13", "Kill 13 enemies using Flame Wave");
			stringValues.Add ("Flamewave21", "Kill 21 enemies using Flame Wave");
			stringValues.Add ("Flamewave30", "Kill 30 enemies using Flame Wave");
			stringValues.Add ("Flamewave40", "Kill 40 enemies using Flame Wave");
			stringValues.Add ("Rainoffire8", "Kill 8 enemies using Rain of Fire");
			stringValues.Add ("Rainoffire17", "Kill 17 enemies using Rain of Fire");
			stringValues.Add ("Rainoffire27", "Kill 27 enemies using Rain of Fire");
			stringValues.Add ("Rainoffire38", "Kill 38 enemies using Rain of Fire");
			stringValues.Add ("Rainoffire50", "Kill 50 enemies using Rain of Fire");
			// Weapon-mode missions follow the same pattern, with "mode" in lower case inside the
			// prefix, e.g. "Bulletmode5". Writing "BulletMode5" would miss the entry under the
			// case-sensitive comparer.
			stringValues.Add ("Bulletmode5", "Kill 5 enemies using Bullet Mode");
			stringValues.Add ("Bulletmode11", "Kill 11 enemies using Bullet Mode");
			stringValues.Add ("Bulletmode18", "Kill 18 enemies using Bullet Mode");
			stringValues.Add ("Bulletmode26", "Kill 26 enemies using Bullet Mode");
			stringValues.Add ("Bulletmode35", "Kill 35 enemies using Bullet Mode");
			stringValues.Add ("Burstmode5", "Kill 5 enemies using Burst Mode");
			stringValues.Add ("Burstmode11", "Kill 11 enemies using Burst Mode");
			stringValues.Add ("Burstmode18", "Kill 18 enemies using Burst Mode");
			stringValues.Add ("Burstmode26", "Kill 26 enemies using Burst Mode");
			stringValues.Add ("Burstmode35", "Kill 35 enemies using Burst Mode");
			// Rocket Mode starts at 4 and Mine Mode below starts at 3. The lowest tier is
			// therefore not the same number across skills, and code that needs the first tier has
			// to know the prefix's own first count.
			stringValues.Add ("Rocketmode4", "Kill 4 enemies using Rocket Mode");
			stringValues.Add ("Rocketmode9", "Kill 9 enemies using Rocket Mode");
			stringValues.Add ("Rocketmode15", "Kill 15 enemies using Rocket Mode");
			stringValues.Add ("Rocketmode22", "Kill 22 enemies using Rocket Mode");
			stringValues.Add ("Rocketmode30", "Kill 30 enemies using Rocket Mode");
			// Mine Mode steps by exactly 3: 3, 6, 9, 12, 15. The others grow by uneven steps, so
			// only this group can be walked by adding a fixed number to the previous count.
			stringValues.Add ("Minemode3", "Kill 3 enemies using Mine Mode");
			stringValues.Add ("Minemode6", "Kill 6 enemies using Mine Mode");
			stringValues.Add ("Minemode9", "Kill 9 enemies using Mine Mode");
			stringValues.Add ("Minemode12", "Kill 12 enemies using Mine Mode");
			stringValues.Add ("Minemode15", "Kill 15 enemies using Mine Mode");
			stringValues.Add ("Grenademode10", "Kill 10 enemies using Grenade Mode");
			stringValues.Add ("Grenademode21", "Kill 21 enemies using Grenade Mode");
			stringValues.Add ("Grenademode33", "Kill 33 enemies using Grenade Mode");
			stringValues.Add ("Grenademode46", "Kill 46 enemies using Grenade Mode");
			stringValues.Add ("Grenademode60", "Kill 60 enemies using Grenade Mode");

			// Enemy missions count kills of one enemy type. Most of these groups step by 5 from 5
			// to 25. The Plants group differs, as the next note shows.
			stringValues.Add ("Zombies5", "Kill 5 Zombies");
			stringValues.Add ("Zombies10", "Kill 10 Zombies");
			stringValues.Add ("Zombies15", "Kill 15 Zombies");
			stringValues.Add ("Zombies20", "Kill 20 Zombies");
			stringValues.Add ("Zombies25", "Kill 25 Zombies");
			stringValues.Add ("Trolls5", "Kill 5 Trolls");
			stringValues.Add ("Trolls10", "Kill 10 Trolls");
			stringValues.Add ("Trolls15", "Kill 15 Trolls");
			stringValues.Add ("Trolls20", "Kill 20 Trolls");
			stringValues.Add ("Trolls25", "Kill 25 Trolls");
			stringValues.Add ("Babydragons5", "Kill 5 Baby Dragons");
			stringValues.Add ("Babydragons10", "Kill 10 Baby Dragons");
			stringValues.Add ("Babydragons15", "Kill 15 Baby Dragons");
			stringValues.Add ("Babydragons20", "Kill 20 Baby Dragons");
			stringValues.Add ("Babydragons25", "Kill 25 Baby Dragons");
			stringValues.Add ("Bears5", "Kill 5 Bears");
			stringValues.Add ("Bears10", "Kill 10 Bears");
			stringValues.Add ("Bears15", "Kill 15 Bears");
			stringValues.Add ("Bears20", "Kill 20 Bears");
			stringValues.Add ("Bears25", "Kill 25 Bears");
			// Plants goes 5, 10, 15, 25, 50, so "Plants20" has no entry while "Plants50" does. It
			// is the only enemy group here whose top count passes 25.
			stringValues.Add ("Plants5", "Kill 5 Plants");
			stringValues.Add ("Plants10", "Kill 10 Plants");
			stringValues.Add ("Plants15", "Kill 15 Plants");
			stringValues.Add ("Plants25", "Kill 25 Plants");
			stringValues.Add ("Plants50", "Kill 50 Plants");
			// Compound enemy names become one word in the key with only the first letter
			// capitalised ("Vomittrolls", "Babydragons"). The English text splits the same names
			// into two words.
			stringValues.Add ("Vomittrolls5", "Kill 5 Vomit Trolls");
			stringValues.Add ("Vomittrolls10", "Kill 10 Vomit Trolls");
			stringValues.Add ("Vomittrolls15", "Kill 15 Vomit Trolls");
			stringValues.Add ("Vomittrolls20", "Kill 20 Vomit Trolls");
			stringValues.Add ("Vomittrolls25", "Kill 25 Vomit Trolls");
			stringValues.Add ("Mages5", "Kill 5 Mages");
			stringValues.Add ("Mages10", "Kill 10 Mages");
			stringValues.Add ("Mages15", "Kill 15 Mages");
			stringValues.Add ("Mages20", "Kill 20 Mages");
			stringValues.Add ("Mages25", "Kill 25 Mages");
			// Boss missions end in the count 1. For the per-character variant, a lower-case
			// character name is appended before that count: "Dragon1" for any character,
			// "Dragondante1" for the dante variant. All three bosses in this block follow the same
			// four-key layout.
			stringValues.Add ("Dragon1", "Kill the Dragon");
			stringValues.Add ("Dragondante1", "Kill the Dragon with Dante");
			stringValues.Add ("Dragonlyle1", "Kill the Dragon with Lyle");
			stringValues.Add ("Dragonwyatt1", "Kill the Dragon with Wyatt");
			stringValues.Add ("Bountyhunter1", "Kill the Bounty Hunter");
			stringValues.Add ("Bountyhunterdante1", "Kill the Bounty Hunter with Dante");
			stringValues.Add ("Bountyhunterlyle1", "Kill the Bounty Hunter with Lyle");
			stringValues.Add ("Bountyhunterwyatt1", "Kill the Bounty Hunter with Wyatt");
			stringValues.Add ("Medusa1", "Kill the Medusa");
			stringValues.Add ("Medusadante1", "Kill the Medusa with Dante");
			stringValues.Add ("Medusalyle1", "Kill the Medusa with Lyle");
			stringValues.Add ("Medusawyatt1", "Kill the Medusa with Wyatt");

			// Level missions: "Level1", "Level3" and "Level5" exist, but "Level2" and "Level4" do
			// not. The set of counts is sparse, so stepping a counter through every integer would
			// hit missing keys.
			stringValues.Add ("Level1", "Complete a Level");
			stringValues.Add ("Level3", "Complete 3 Levels");
			stringValues.Add ("Level5", "Complete 5 Levels");
			// Per-location entries use the location as the prefix and 1 as the count. "Hq1"
			// capitalises only its first letter, consistent with the other mission keys.
			stringValues.Add ("School1", "Complete a Level in School");
			stringValues.Add ("Forest1", "Complete a Level in the Forest");
			stringValues.Add ("Hq1", "Complete a Level in the HQ");
			// The "Roll" keys cover counts 2 to 4 with no "Roll1". In this block the count in each
			// key matches the number in its text.
			stringValues.Add ("Roll2", "Win 2 levels in a roll");
			stringValues.Add ("Roll3", "Win 3 levels in a roll");
			stringValues.Add ("Roll4", "Win 4 levels in a roll");
			// Per-character level keys put "level" in lower case after the name, as in
			// "Dantelevel1". This keeps them apart from the kill-count keys such as "Dante10",
			// even though both start with the same name.
			stringValues.Add ("Dantelevel1", "Win a level playing with Dante");
			stringValues.Add ("Dantelevel2", "Win 2 levels playing with Dante");
			stringValues.Add ("Dantelevel3", "Win 3 levels playing with Dante");
			stringValues.Add ("Lylelevel1", "Win a level playing with Lyle");
			stringValues.Add ("Lylelevel2", "Win 2 levels playing with Lyle");
			stringValues.Add ("Lylelevel3", "Win 3 levels playing with Lyle");
			stringValues.Add ("Wyattlevel1", "Win a level playing with Wyatt");
			stringValues.Add ("Wyattlevel2", "Win 2 levels playing with Wyatt");
			stringValues.Add ("Wyattlevel3", "Win 3 levels playing with Wyatt");
			// The purchase and equip missions include a hint in parentheses, and the hint is part
			// of the stored value. Their keys follow the same name-plus-count pattern, with the
			// count 1.
			stringValues.Add ("Potions1", "Buy a potion (Shop)");
			stringValues.Add ("Weapons1", "Buy a weapon (Shop)");
			stringValues.Add ("Helmets1", "Equip a helmet (Rewards)");
			// Gold keys use the amount itself as the suffix (200, 1000, 4000), so here the suffix
			// is larger than in the other families. The text repeats the same amount.
			stringValues.Add ("Gold200", "Earn 200 gold pieces");
			stringValues.Add ("Gold1000", "Earn 1000 gold pieces");
			stringValues.Add ("Gold4000", "Earn 4000 gold pieces");

			// These entries come in pairs that share a suffix: one key starts with "tt" and one
			// with "tb". In this block the two values read as halves of one phrase; for example,
			// "tt29" is "Dragon" and "tb29" is "Slayer". The pairs are added in the alphabetical
			// order of their English text, but dictionary lookup ignores insertion order. The ptbr
			// block lists the same keys in numeric order with the same effect.
			stringValues.Add ("tt23", "Alien's");
			stringValues.Add ("tb23", "Prodigy");
			stringValues.Add ("tt27", "Asthmatic");
			stringValues.Add ("tb27", "Pyro");
			stringValues.Add ("tt19", "Bat's");
			stringValues.Add ("tb19", "Bane");
			stringValues.Add ("tt04", "Battle");
			stringValues.Add ("tb04", "Charger");
			stringValues.Add ("tt31", "Conqueror of");
			stringValues.Add ("tb31", "All Worlds");
			stringValues.Add ("tt29", "Dragon");
			stringValues.Add ("tb29", "Slayer");
			stringValues.Add ("tt12", "Dragon's");
			stringValues.Add ("tb12", "Son");
			stringValues.Add ("tt13", "Gas");
			stringValues.Add ("tb13", "Maker");
			stringValues.Add ("tt03", "Home");
			stringValues.Add ("tb03", "Runner");
			// Values may repeat across keys. "tt14" and "tt16" both hold "Iron", and four tt keys
			// hold "Leak". Add only requires unique keys, so shared words cause no conflict.
			stringValues.Add ("tt14", "Iron");
			stringValues.Add ("tb14", "Bender");
			stringValues.Add ("tt16", "Iron");
			stringValues.Add ("tb16", "Jaw");
			stringValues.Add ("tt30", "Last");
			stringValues.Add ("tb30", "Samurai");
			stringValues.Add ("tt06", "Leak");
			stringValues.Add ("tb06", "Commander");
			stringValues.Add ("tt25", "Leak");
			stringValues.Add ("tb25", "Emperor");
			stringValues.Add ("tt05", "Leak");
			stringValues.Add ("tb05", "Fighter");
			stringValues.Add ("tt02", "Leak");
			stringValues.Add ("tb02", "Nightmare");
			// A half can hold several words, as "Man in the" and "Iron Mask" show. A value is one
			// string and may contain spaces, so nothing here splits on whitespace.
			stringValues.Add ("tt21", "Man in the");
			stringValues.Add ("tb21", "Iron Mask");
			stringValues.Add ("tt26", "Mighty");
			stringValues.Add ("tb26", "Wizard");
			stringValues.Add ("tt24", "Monster");
			stringValues.Add ("tb24", "Hunter");
			stringValues.Add ("tt15", "Ninja");
			stringValues.Add ("tb15", "Master");
			stringValues.Add ("tt18", "Red");
			stringValues.Add ("tb18", "Baron");
			stringValues.Add ("tt11", "Road");
			stringValues.Add ("tb11", "Thug");
			stringValues.Add ("tt22", "Ruler of");
			stringValues.Add ("tb22", "the Sea");
			stringValues.Add ("tt08", "Son of");
			stringValues.Add ("tb08", "Valhalla");
			stringValues.Add ("tt17", "Space");
			stringValues.Add ("tb17", "Marine");
			stringValues.Add ("tt28", "Spiky");
			stringValues.Add ("tb28", "Punk");
			stringValues.Add ("tt10", "Spirit of");
			stringValues.Add ("tb10", "the Wind");
			stringValues.Add ("tt09", "The");
			stringValues.Add ("tb09", "Legionnaire");
			stringValues.Add ("tt01", "The");
			stringValues.Add ("tb01", "Newbie");
			stringValues.Add ("tt07", "Top");
			stringValues.Add ("tb07", "Gunner");
			stringValues.Add ("tt20", "Troll");
			stringValues.Add ("tb20", "Slayer");
			// The "unknown" suffix is a word, not a number, so these two keys stand outside the 01
			// to 31 sequence. In this block they read "Unknown" and "Title" as a pair.
			stringValues.Add ("ttunknown", "Unknown");
			stringValues.Add ("tbunknown", "Title");

			// The confirmation text is one plain sentence with no placeholders. The capitalised
			// words are stored as written; no emphasis is applied by this class.
			stringValues.Add ("resetLabel", "Do you wish to DELETE all your progress and RESTART the game? This process is permanent.");

			// This value is a composite format template: {0} appears twice and {1} once, so
			// string.Format fills both {0} positions from its first argument. For example, the
			// arguments "A" and "B" produce "This item is equipped by A. Do you want to remove it
			// from A and equip it on B?". Passing fewer than two arguments makes string.Format
			// throw FormatException.
			stringValues.Add ("itemInUse", "This item is equipped by {0}. Do you want to remove it from {0} and equip it on {1}?");
			
			// Item names come in groups of four, with the two-digit suffixes 01 to 04 under the
			// prefixes "dw", "ww" and "lw". The suffix is zero-padded, so "dw1" would not match
			// "dw01".
			stringValues.Add ("dw01", "Cracker");
			stringValues.Add ("dw02", "Troll Slayer");
			stringValues.Add ("dw03", "Bears Splitter");
			stringValues.Add ("dw04", "Dragon Tongue");
			
			// The ww values carry version-style marks (A3, 2.0, GTX, V2). Several blocks keep
			// these four values unchanged, while others replace them.
			stringValues.Add ("ww01", "Rayburner A3");
			stringValues.Add ("ww02", "Blastaton 2.0");
			stringValues.Add ("ww03", "Broadzooka GTX");
			stringValues.Add ("ww04", "Electroblaster V2");
			
			// The lw group follows the same 01 to 04 layout as dw and ww. Each key holds one item
			// name with no description, unlike the potion entry below, which has a separate
			// description key.
			stringValues.Add ("lw01", "Frost Staff");
			stringValues.Add ("lw02", "Toxic Moon");
			stringValues.Add ("lw03", "Crystal Bamboo");
			stringValues.Add ("lw04", "Fenix Tail");
			
			// The potion name and its description are separate keys, the description marked by the
			// "Desc" suffix. The skill entries below use the same suffix.
			stringValues.Add ("hPotion", "Health Potion");
			stringValues.Add ("hPotionDesc", "Heals all characters");

			// Skill text comes as a "Desc"/"Title" pair per skill, with a camelCase stem such as
			// "groundBashDesc" and "groundBashTitle". The titles hold the same names that the
			// mission texts above spell out. For example, "Ground Bash" appears both in
			// "groundBashTitle" and in the text of "Groundbash3".
			stringValues.Add ("strikeDesc", "Swing our mighty weapon in the face of leaks that dare to stay too close to you.");
			stringValues.Add ("strikeTitle", "Strike");
			stringValues.Add ("groundBashDesc", "Bash the ground with all your strength and watch as leaks fly away from you.");
			stringValues.Add ("groundBashTitle", "Ground Bash");
			// Charge is the only skill in this block that has description and title entries but no
			// count-based mission keys above.
			stringValues.Add ("chargeDesc", "Chargeeeee! Sprint forward to punch leaks in the face, or evade to a safe place.");
			stringValues.Add ("chargeTitle", "Charge");
			stringValues.Add ("painStormDesc", "Start spinning your head (and weapon) right round, reflecting projectiles and smashing nearby leaks.");
			stringValues.Add ("painStormTitle", "Pain Storm");
			stringValues.Add ("earthquakeDesc", "Smash your weapon on the ground causing an earhtquake. An earthquake. With your weapon.");
			stringValues.Add ("earthquakeTitle", "Earthquake");

			// The weapon-mode texts quote the mode name with single quotes, which need no escaping
			// inside a C# double-quoted string. The es block uses double quotes instead and has to
			// escape them.
			stringValues.Add ("bulletModeDesc", "Set your weapon to 'Bullet Mode' and gun those leaks down.");
			stringValues.Add ("bulletModeTitle", "Bullet Mode");
			stringValues.Add ("burstModeDesc", "On 'Burst Mode', your weapon shoots 8 projectiles at once, hitting leaks in an area ahead of you.");
			stringValues.Add ("burstModeTitle", "Burst Mode");
			stringValues.Add ("rocketModeDesc", "Fire a rocket that, not surprisingly, blows up on contact, dealing damage in a large area to leaks.");
			stringValues.Add ("rocketModeTitle", "Rocket Mode");
			// Numbers inside descriptions, such as 5 mines and 15 seconds here, are literal text.
			// Nothing in this class reads or computes them, so changing them means editing each
			// block's string.
			stringValues.Add ("mineModeDesc", "Throw 5 mines in a line ahead of you, each lasting 15 seconds or until a leak steps on it.");
			stringValues.Add ("mineModeTitle", "Mine Mode");
			stringValues.Add ("grenadeModeDesc", "Use the 'Grenade Mode' to throw a powerful grenade sending leaks back to where they came from.");
			stringValues.Add ("grenadeModeTitle", "Grenade Mode");
			
			// Single-word skills use an all-lower-case stem ("fireball", "frostbolt"). Multi-word
			// skills use camelCase ("chainLightning", "rainOfFire"). The stem must be written
			// exactly as here for the Desc and Title lookups to find the entry.
			stringValues.Add ("fireballDesc", "Fireball can eliminate any leak. That is, if you don't mind the cooked leak smell.");
			stringValues.Add ("fireballTitle", "Fireball");

			stringValues.Add ("frostboltDesc", "Any leak will chill down after being hit by a Frostbolt.");
			stringValues.Add ("frostboltTitle", "Frostbolt");

			stringValues.Add ("chainLightningDesc", "Up to 4 leaks will be bound forever... By lightning!");
			stringValues.Add ("chainLightningTitle", "Chain Lightning");

			stringValues.Add ("flameWaveDesc", "Launch a wave of flame burning leaks all around you. Gladly, this magic fire affects only leaks.");
			stringValues.Add ("flameWaveTitle", "Flame Wave");

			stringValues.Add ("rainOfFireDesc", "Summon 20 meteors that fall all around you dispatching leaks right back to where they came from.");
			stringValues.Add ("rainOfFireTitle", "Rain of Fire");

			// The credit labels use short lower-case keys starting with "c". The values are role
			// headings with no placeholders, so they can be assigned to labels directly.
			stringValues.Add("cdb", "Developed by");
			stringValues.Add("cgd", "Game Design");
			stringValues.Add("cp", "Programming");
			stringValues.Add("cmaa", "3D Modeling and Animation");
			stringValues.Add("ctai", "Textures and Interfaces");
			stringValues.Add("ccnla", "Lumora Media Latin America");
			stringValues.Add("cdmd", "Digital Media Director");
			stringValues.Add("cdmm", "Digital Media Manager");
			stringValues.Add("cdms", "Digital Media Specialist");
			stringValues.Add("cgmc", "Games & Mobile Coordinator");
			stringValues.Add("csd", "Sound Design");
		}

		// The Portuguese block is selected by the code "ptbr". A caller passing "pt" or "pt-BR"
		// matches no block and gets an empty table, so every later lookup throws.
		if (language == "ptbr") {
			stringValues.Add ("lv", "Lv.");
			stringValues.Add ("equip", "Equipar");
			stringValues.Add ("equipped", "Equipado");
			stringValues.Add ("unequip", "Desequipar");
			stringValues.Add ("locked", "Bloqueado");
			stringValues.Add ("yes", "Sim");
			stringValues.Add ("no", "Não");
			// A value can use a different case style from the en block ("LEVEL MÁXIMO" against
			// "MAX LEVEL"). A lookup returns whatever casing is stored.
			stringValues.Add ("maxLevel", "LEVEL MÁXIMO");

			// The character-name values here are the same as in the en block. The keys stay lower
			// case, so a label showing a name uses the same key in both languages.
			stringValues.Add ("dante", "Dante");
			stringValues.Add ("wyatt", "Wyatt");
			stringValues.Add ("lyle", "Lyle");

			// Accented characters such as "õ" are stored directly in the C# literal. The lookup
			// returns them unchanged, and outside the Arabic branch no processing is applied.
			stringValues.Add ("noMoreMissions", "Novas missões em breve");

			// In this block too the count in each mission text matches the key suffix: "Dante25"
			// reads "Mate 25 ...". The key therefore still shows which count the text displays.
			stringValues.Add ("Dante10", "Mate 10 inimigos jogando com o Dante");
			stringValues.Add ("Dante15", "Mate 15 inimigos jogando com o Dante");
			stringValues.Add ("Dante25", "Mate 25 inimigos jogando com o Dante");
			stringValues.Add ("Dante50", "Mate 50 inimigos jogando com o Dante");
			stringValues.Add ("Dante100", "Mate 100 inimigos jogando com o Dante");
			stringValues.Add ("Lyle10", "Mate 10 inimigos jogando com o Lyle");
			stringValues.Add ("Lyle15", "Mate 15 inimigos jogando com o Lyle");
			stringValues.Add ("Lyle25", "Mate 25 inimigos jogando com o Lyle");
			stringValues.Add ("Lyle50", "Mate 50 inimigos jogando com o Lyle");
			stringValues.Add ("Lyle100", "Mate 100 inimigos jogando com o Lyle");
			stringValues.Add ("Wyatt10", "Mate 10 inimigos jogando com o Wyatt");
			stringValues.Add ("Wyatt15", "Mate 15 inimigos jogando com o Wyatt");
			stringValues.Add ("Wyatt25", "Mate 25 inimigos jogando com o Wyatt");
			stringValues.Add ("Wyatt50", "Mate 50 inimigos jogando com o Wyatt");
			stringValues.Add ("Wyatt100", "Mate 100 inimigos jogando com o Wyatt");

			// The skill names in these mission texts match the titles stored later in this block;
			// "Golpear Chão" appears both here and as "groundBashTitle". Renaming a skill means
			// editing both places.
			stringValues.Add ("Strike5", "Mate 5 inimigos usando Golpe");
			stringValues.Add ("Strike11", "Mate 11 inimigos usando Golpe");
			stringValues.Add ("Strike18", "Mate 18 inimigos usando Golpe");
			stringValues.Add ("Strike26", "Mate 26 inimigos usando Golpe");
			stringValues.Add ("Strike35", "Mate 35 inimigos usando Golpe");
			stringValues.Add ("Groundbash3", "Mate 3 inimigos usando Golpear Chão");
			stringValues.Add ("Groundbash7", "Mate 7 inimigos usando Golpear Chão");
			stringValues.Add ("Groundbash12", "Mate 12 inimigos usando Golpear Chão");
			stringValues.Add ("Groundbash18", "Mate 18 inimigos usando Golpear Chão");
			stringValues.Add ("Groundbash25", "Mate 25 inimigos usando Golpear Chão");
			stringValues.Add ("Painstorm7", "Mate 7 inimigos usando Chuva de Dor");
			stringValues.Add ("Painstorm15", "Mate 15 inimigos usando Chuva de Dor");
			stringValues.Add ("Painstorm24", "Mate 24 inimigos usando Chuva de Dor");
			stringValues.Add ("Painstorm34", "Mate 34 inimigos usando Chuva de Dor");
			stringValues.Add ("Painstorm45", "Mate 45 inimigos usando Chuva de Dor");
			stringValues.Add ("Earthquake10", "Mate 10 inimigos usando Terremoto");
			stringValues.Add ("Earthquake21", "Mate 21 inimigos usando Terremoto");
			stringValues.Add ("Earthquake33", "Mate 33 inimigos usando Terremoto");
			stringValues.Add ("Earthquake46", "Mate 46 inimigos usando Terremoto");
			stringValues.Add ("Earthquake60", "Mate 60 inimigos usando Terremoto");
			stringValues.Add ("Fireball5", "Mate 5 inimigos usando Bola de Fogo");
			stringValues.Add ("Fireball11", "Mate 11 inimigos usando Bola de Fogo");
			stringValues.Add ("Fireball18", "Mate 18 inimigos usando Bola de Fogo");
			stringValues.Add ("Fireball26", "Mate 26 inimigos usando Bola de Fogo");
			stringValues.Add ("Fireball35", "Mate 35 inimigos usando Bola de Fogo");
			stringValues.Add ("Frostbolt3", "Mate 3 inimigos usando Flecha de Gelo");
			stringValues.Add ("Frostbolt7", "Mate 7 inimigos usando Flecha de Gelo");
			stringValues.Add ("Frostbolt12", "Mate 12 inimigos usando Flecha de Gelo");
			stringValues.Add ("Frostbolt18", "Mate 18 inimigos usando Flecha de Gelo");
			stringValues.Add ("Frostbolt25", "Mate 25 inimigos usando Flecha de Gelo");
			stringValues.Add ("Chainlightning5", "Mate 5 inimigos usando Raios em Cadeia");
			stringValues.Add ("Chainlightning11", "Mate 11 inimigos usando Raios em Cadeia");
			stringValues.Add ("Chainlightning18", "Mate 18 inimigos usando Raios em Cadeia");
			stringValues.Add ("Chainlightning26", "Mate 26 inimigos usando Raios em Cadeia");
			stringValues.Add ("Chainlightning35", "Mate 35 inimigos usando Raios em Cadeia");
			stringValues.Add ("Flamewave6", "Mate 6 inimigos usando Incêndiar");
			stringValues.Add ("Flamewave13", "Mate 13 inimigos usando Incêndiar");
			stringValues.Add ("Flamewave21", "Mate 21 inimigos usando Incêndiar");
			stringValues.Add ("Flamewave30", "Mate 30 inimigos usando Incêndiar");
			stringValues.Add ("Flamewave40", "Mate 40 inimigos usando Incêndiar");
			stringValues.Add ("Rainoffire8", "Mate 8 inimigos usando Meteóros");
			stringValues.Add ("Rainoffire17", "Mate 17 inimigos usando Meteóros");
			stringValues.Add ("Rainoffire27", "Mate 27 inimigos usando Meteóros");
			stringValues.Add ("Rainoffire38", "Mate 38 inimigos usando Meteóros");
			stringValues.Add ("Rainoffire50", "Mate 50 inimigos usando Meteóros");
			stringValues.Add ("Bulletmode5", "Mate 5 inimigos usando Modo Tiros");
			stringValues.Add ("Bulletmode11", "Mate 11 inimigos usando Modo Tiros");
			stringValues.Add ("Bulletmode18", "Mate 18 inimigos usando Modo Tiros");
			stringValues.Add ("Bulletmode26", "Mate 26 inimigos usando Modo Tiros");
			stringValues.Add ("Bulletmode35", "Mate 35 inimigos usando Modo Tiros");
			stringValues.Add ("Burstmode5", "Mate 5 inimigos usando Modo Estouro");
			stringValues.Add ("Burstmode11", "Mate 11 inimigos usando Modo Estouro");
			stringValues.Add ("Burstmode18", "Mate 18 inimigos usando Modo Estouro");
			stringValues.Add ("Burstmode26", "Mate 26 inimigos usando Modo Estouro");
			stringValues.Add ("Burstmode35", "Mate 35 inimigos usando Modo Estouro");
			stringValues.Add ("Rocketmode4", "Mate 4 inimigos usando Modo Míssil");
			stringValues.Add ("Rocketmode9", "Mate 9 inimigos usando Modo Míssil");
			stringValues.Add ("Rocketmode15", "Mate 15 inimigos usando Modo Míssil");
			stringValues.Add ("Rocketmode22", "Mate 22 inimigos usando Modo Míssil");
			stringValues.Add ("Rocketmode30", "Mate 30 inimigos usando Modo Míssil");
			stringValues.Add ("Minemode3", "Mate 3 inimigos usando Modo Minas");
			stringValues.Add ("Minemode6", "Mate 6 inimigos usando Modo Minas");
			stringValues.Add ("Minemode9", "Mate 9 inimigos usando Modo Minas");
			stringValues.Add ("Minemode12", "Mate 12 inimigos usando Modo Minas");
			stringValues.Add ("Minemode15", "Mate 15 inimigos usando Modo Minas");
			stringValues.Add ("Grenademode10", "Mate 10 inimigos usando Modo Granada");
			stringValues.Add ("Grenademode21", "Mate 21 inimigos usando Modo Granada");
			stringValues.Add ("Grenademode33", "Mate 33 inimigos usando Modo Granada");
			stringValues.Add ("Grenademode46", "Mate 46 inimigos usando Modo Granada");
			stringValues.Add ("Grenademode60", "Mate 60 inimigos usando Modo Granada");

			// The enemy-mission keys equal those in the en block; only the values change. A key
			// added to one block needs its own Add here for lookups under "ptbr" to find it.
			stringValues.Add ("Zombies5", "Mate 5 Zumbis");
			stringValues.Add ("Zombies10", "Mate 10 Zumbis");
			stringValues.Add ("Zombies15", "Mate 15 Zumbis");
			stringValues.Add ("Zombies20", "Mate 20 Zumbis");
			stringValues.Add ("Zombies25", "Mate 25 Zumbis");
			stringValues.Add ("Trolls5", "Mate 5 Trolls");
			stringValues.Add ("Trolls10", "Mate 10 Trolls");
			stringValues.Add ("Trolls15", "Mate 15 Trolls");
			stringValues.Add ("Trolls20", "Mate 20 Trolls");
			stringValues.Add ("Trolls25", "Mate 25 Trolls");
			stringValues.Add ("Babydragons5", "Mate 5 Bebês Dragões");
			stringValues.Add ("Babydragons10", "Mate 10 Bebês Dragões");
			stringValues.Add ("Babydragons15", "Mate 15 Bebês Dragões");
			stringValues.Add ("Babydragons20", "Mate 20 Bebês Dragões");
			stringValues.Add ("Babydragons25", "Mate 25 Bebês Dragões");
			stringValues.Add ("Bears5", "Mate 5 Bears");
			stringValues.Add ("Bears10", "Mate 10 Bears");
			stringValues.Add ("Bears15", "Mate 15 Bears");
			stringValues.Add ("Bears20", "Mate 20 Bears");
			stringValues.Add ("Bears25", "Mate 25 Bears");
			stringValues.Add ("Plants5", "Mate 5 Plantas");
			stringValues.Add ("Plants10", "Mate 10 Plantas");
			stringValues.Add ("Plants15", "Mate 15 Plantas");
			stringValues.Add ("Plants25", "Mate 25 Plantas");
			stringValues.Add ("Plants50", "Mate 50 Plantas");
			stringValues.Add ("Vomittrolls5", "Mate 5 Trolls Gosmentos");
			stringValues.Add ("Vomittrolls10", "Mate 10 Trolls Gosmentos");
			stringValues.Add ("Vomittrolls15", "Mate 15 Trolls Gosmentos");
			stringValues.Add ("Vomittrolls20", "Mate 20 Trolls Gosmentos");
			stringValues.Add ("Vomittrolls25", "Mate 25 Trolls Gosmentos");
			stringValues.Add ("Mages5", "Mate 5 Magos");
			stringValues.Add ("Mages10", "Mate 10 Magos");
			stringValues.Add ("Mages15", "Mate 15 Magos");
			stringValues.Add ("Mages20", "Mate 20 Magos");
			stringValues.Add ("Mages25", "Mate 25 Magos");
			// The boss entries keep the en key layout, including the per-character variants with
			// the lower-case name appended before the 1.
			stringValues.Add ("Dragon1", "Mate o Dragão");
			stringValues.Add ("Dragondante1", "Mate o Dragão com Dante");
			stringValues.Add ("Dragonlyle1", "Mate o Dragão com Lyle");
			stringValues.Add ("Dragonwyatt1", "Mate o Dragão com Wyatt");
			stringValues.Add ("Bountyhunter1", "Mate a Caçadora");
			stringValues.Add ("Bountyhunterdante1", "Mate a Caçadora com Dante");
			stringValues.Add ("Bountyhunterlyle1", "Mate a Caçadora com Lyle");
			stringValues.Add ("Bountyhunterwyatt1", "Mate a Caçadora com Wyatt");
			stringValues.Add ("Medusa1", "Mate a Medusa");
			stringValues.Add ("Medusadante1", "Mate a Medusa com Dante");
			stringValues.Add ("Medusalyle1", "Mate a Medusa com Lyle");
			stringValues.Add ("Medusawyatt1", "Mate a Medusa com Wyatt");

			// The wording of the level missions changes, but the key suffixes stay as in the en
			// block: 1, 3 and 5 for "Level", and 2 to 4 for "Roll".
			stringValues.Add ("Level1", "Complete um nível");
			stringValues.Add ("Level3", "Complete 3 níveis");
			stringValues.Add ("Level5", "Complete 5 níveis");
			stringValues.Add ("School1", "Complete um nível na Escola");
			stringValues.Add ("Forest1", "Complete um nível na Floresta");
			stringValues.Add ("Hq1", "Complete um nível no Quartel");
			// The "Roll" texts here say "em sequência". The key suffix still equals the displayed
			// count, e.g. "Roll3" contains the number 3.
			stringValues.Add ("Roll2", "Vença 2 níveis em sequência");
			stringValues.Add ("Roll3", "Vença 3 níveis em sequência");
			stringValues.Add ("Roll4", "Vença 4 níveis em sequência");
			stringValues.Add ("Dantelevel1", "Vença um nível jogando com o Dante");
			stringValues.Add ("Dantelevel2", "Vença 2 níveis jogando com o Dante");
			stringValues.Add ("Dantelevel3", "Vença 3 níveis jogando com o Dante");
			stringValues.Add ("Lylelevel1", "Vença um nível jogando com o Lyle");
			stringValues.Add ("Lylelevel2", "Vença 2 níveis jogando com o Lyle");
			stringValues.Add ("Lylelevel3", "Vença 3 níveis jogando com o Lyle");
			stringValues.Add ("Wyattlevel1", "Vença um nível jogando com o Wyatt");
			stringValues.Add ("Wyattlevel2", "Vença 2 níveis jogando com o Wyatt");
			stringValues.Add ("Wyattlevel3", "Vença 3 níveis jogando com o Wyatt");
			stringValues.Add ("Potions1", "Compre uma poção (Loja)");
			stringValues.Add ("Weapons1", "Compre uma arma (Loja)");
			stringValues.Add ("Helmets1", "Equipe um capacete (Prêmios)");
			// The gold amounts in the text match the key suffixes 200, 1000 and 4000, as in the en
			// block.
			stringValues.Add ("Gold200", "Conquiste 200 peças de ouro");
			stringValues.Add ("Gold1000", "Conquiste 1000 peças de ouro");
			stringValues.Add ("Gold4000", "Conquiste 4000 peças de ouro");

			// Here the tt/tb pairs are listed in numeric order with the unknown pair first, unlike
			// the alphabetical order of the en block; insertion order has no effect on lookups.
			// How a phrase is split between the two halves also differs per language: "ttunknown"
			// is "Título" here, while the en block puts "Unknown" under that key.
			stringValues.Add ("ttunknown", "Título");
			stringValues.Add ("tbunknown", "Desconhecido");
			stringValues.Add ("tt01", "O");
			stringValues.Add ("tb01", "Novato");
			// Some tt values end in a linking word such as "dos" or "de". They read as one phrase
			// only when placed directly before their tb partner with the same suffix; for example,
			// "tt02" is followed by "tb02".
			stringValues.Add ("tt02", "Pesadelo dos");
			stringValues.Add ("tb02", "Monstros");
			stringValues.Add ("tt03", "Home");
			stringValues.Add ("tb03", "Runner");
			stringValues.Add ("tt04", "Carregador de");
			stringValues.Add ("tb04", "Batalha");
			stringValues.Add ("tt05", "Lutador de");
			stringValues.Add ("tb05", "Monstros");
			stringValues.Add ("tt06", "Comandante dos");
			stringValues.Add ("tb06", "Monstros");
			stringValues.Add ("tt07", "Atirador");
			stringValues.Add ("tb07", "Supremo");
			stringValues.Add ("tt08", "Filho de");
			stringValues.Add ("tb08", "Valhalla");
			stringValues.Add ("tt09", "Grande");
			stringValues.Add ("tb09", "Legionário");
			stringValues.Add ("tt10", "Espírito do");
			stringValues.Add ("tb10", "Vento");
			stringValues.Add ("tt11", "Bandido de");
			stringValues.Add ("tb11", "Rua");
			stringValues.Add ("tt12", "Filho do");
			stringValues.Add ("tb12", "Dragão");
			stringValues.Add ("tt13", "Criador de");
			stringValues.Add ("tb13", "Gases");
			stringValues.Add ("tt14", "Dobrador de");
			stringValues.Add ("tb14", "Ferro");
			stringValues.Add ("tt15", "Mestre");
			stringValues.Add ("tb15", "Ninja");
			stringValues.Add ("tt16", "Maxilar de");
			stringValues.Add ("tb16", "Ferro");
			stringValues.Add ("tt17", "Soldado do");
			stringValues.Add ("tb17", "Espaço");
			stringValues.Add ("tt18", "Barão");
			stringValues.Add ("tb18", "Vermelho");
			stringValues.Add ("tt19", "Perdição dos");
			stringValues.Add ("tb19", "Morcegos");
			stringValues.Add ("tt20", "Matador de");
			stringValues.Add ("tb20", "Trolls");
			stringValues.Add ("tt21", "Homem da Máscara");
			stringValues.Add ("tb21", "de Ferro");
			stringValues.Add ("tt22", "Governador");
			stringValues.Add ("tb22", "dos Mares");
			stringValues.Add ("tt23", "Prodígio");
			stringValues.Add ("tb23", "dos Aliens");
			stringValues.Add ("tt24", "Caçador de");
			stringValues.Add ("tb24", "Monstros");
			stringValues.Add ("tt25", "Emperador dos");
			stringValues.Add ("tb25", "Monstros");
			stringValues.Add ("tt26", "Grande");
			stringValues.Add ("tb26", "Mago");
			stringValues.Add ("tt27", "Piromancer");
			stringValues.Add ("tb27", "Asmático");
			stringValues.Add ("tt28", "Punk");
			stringValues.Add ("tb28", "Espinhoso");
			stringValues.Add ("tt29", "Matador de");
			stringValues.Add ("tb29", "Dragões");
			stringValues.Add ("tt30", "Ultimo");
			stringValues.Add ("tb30", "Samurai");
			stringValues.Add ("tt31", "Conquistador de");
			stringValues.Add ("tb31", "Todos os Mundos");

			// The reset confirmation keeps the en structure: one sentence with two capitalised
			// verbs and no placeholders.
			stringValues.Add ("resetLabel", "Tem certeza que deseja DELETAR todo seu progresso e REINICIAR o jogo? Este processo é permanente.");

			// This template keeps the en placeholders, {0} twice and {1} once. A translation that
			// referred to {2} would make string.Format throw FormatException when given only two
			// arguments.
			stringValues.Add ("itemInUse", "Este item está equipado no {0}. Quer removê-lo do {0} e equipá-lo no {1}?");
			
			// The item keys match the en block. The dw01 value is kept as in en while dw02 to dw04
			// are translated, so a value may or may not change per language.
			stringValues.Add ("dw01", "Cracker");
			stringValues.Add ("dw02", "Matador de Trolls");
			stringValues.Add ("dw03", "Divididor de Bears");
			stringValues.Add ("dw04", "Língua de dragão");
			
			stringValues.Add ("ww01", "Rayburner A3");
			stringValues.Add ("ww02", "Blastaton 2.0");
			stringValues.Add ("ww03", "Broadzooka GTX");
			stringValues.Add ("ww04", "Electroblaster V2");
			
			// The lw values are translated here, unlike the ww values just above, which are stored
			// exactly as in the en block.
			stringValues.Add ("lw01", "Cajado de Gelo");
			stringValues.Add ("lw02", "Lua Tóxica");
			stringValues.Add ("lw03", "Bambu Cristalizado");
			stringValues.Add ("lw04", "Rabo da Fênix");
			
			// The potion name and description both change here; the keys "hPotion" and
			// "hPotionDesc" stay the same in every block shown.
			stringValues.Add ("hPotion", "Poção de Vida");
			stringValues.Add ("hPotionDesc", "Cura todos os personagens");

			// The skill descriptions in this block avoid the word used in the en descriptions and
			// use "monstros" instead. The keys are unchanged, so callers are unaffected.
			stringValues.Add ("strikeDesc", "Golpeie sua poderosa arma na cara dos monstros que ousam ficar perto de você.");
			stringValues.Add ("strikeTitle", "Golpe");
			stringValues.Add ("groundBashDesc", "De uma porrada no chão com toda sua força e veja os monstros voarem pra longe de você.");
			stringValues.Add ("groundBashTitle", "Golpear Chão");
			stringValues.Add ("chargeDesc", "Atacaaaar! Corra para socar os monstros na cara, ou escape para uma área segura.");
			stringValues.Add ("chargeTitle", "Investida");
			stringValues.Add ("painStormDesc", "Começe a girar refletindo projéteis e golpeando os monstros que estão próximos.");
			stringValues.Add ("painStormTitle", "Chuva de Dor");
			stringValues.Add ("earthquakeDesc", "Esmurre o chão com sua arma causando um terremoto. Um terremoto. Com sua arma.");
			stringValues.Add ("earthquakeTitle", "Terremoto");

			// The mode names inside the descriptions use single quotes, as in the en block, and
			// match the titles stored beside them. For example, 'Modo Tiros' matches the value of
			// "bulletModeTitle".
			stringValues.Add ("bulletModeDesc", "Ponha sua arma em 'Modo Tiros' e pulverize os monstros.");
			stringValues.Add ("bulletModeTitle", "Modo Tiros");
			stringValues.Add ("burstModeDesc", "No 'Modo Estouro', sua arma atira 8 projéteis acertando monstros em uma área na sua frente.");
			stringValues.Add ("burstModeTitle", "Modo Estouro");
			stringValues.Add ("rocketModeDesc", "Atire um foguete que explode no contato, causando dano nos monstros em uma grande área.");
			stringValues.Add ("rocketModeTitle", "Modo Míssil");
			stringValues.Add ("mineModeDesc", "Jogue 5 minas à sua frente, que duram 15 segundos ou até um monstro pisar sobre ela.");
			stringValues.Add ("mineModeTitle", "Modo Minas");
			stringValues.Add ("grenadeModeDesc", "Use o 'Modo Granada' para arremessar uma poderosa granada mandando os monstros pro espaço.");
			stringValues.Add ("grenadeModeTitle", "Modo Granada");
			
			stringValues.Add ("fireballDesc", "Bola de Fogo pode eliminar qualquer monstro. Claro, se você não ligar pro cheiro de queimado.");
			stringValues.Add ("fireballTitle", "Bola de Fogo");

			stringValues.Add ("frostboltDesc", "Qualquer monstro vai ficar frio depois de ser atingido por uma Flecha de Gelo.");
			stringValues.Add ("frostboltTitle", "Flecha de Gelo");

			stringValues.Add ("chainLightningDesc", "Até 4 monstros estarão ligados para sempre... pela eletricidade!");
			stringValues.Add ("chainLightningTitle", "Raios em Cadeia");

			stringValues.Add ("flameWaveDesc", "Lance uma onda de chamas queimando todos os monstros à sua volta.");
			stringValues.Add ("flameWaveTitle", "Incêndiar");

			stringValues.Add ("rainOfFireDesc", "Invoque 20 meteóros do espaço para despachar os monstros de volta pra onde eles vieram.");
			stringValues.Add ("rainOfFireTitle", "Meteóros");

			// The credit labels are translated here. The keys are the same short codes as in the
			// en block, so the credits screen uses one set of keys for all languages.
			stringValues.Add("cdb", "Desenvolvido por");
			stringValues.Add("cgd", "Game Design");
			stringValues.Add("cp", "Programação");
			stringValues.Add("cmaa", "Animação e Modelagem 3D");
			stringValues.Add("ctai", "Texturas e Interfaces");
			stringValues.Add("ccnla", "Lumora Media América Latina");
			stringValues.Add("cdmd", "Diretor de Mídias Digitais");
			stringValues.Add("cdmm", "Gerente de Mídias Digitais");
			stringValues.Add("cdms", "Especialista de Mídias Digitais");
			stringValues.Add("cgmc", "Coordenador de Jogos & Mobile");
			stringValues.Add("csd", "Design de Som");
		}

		// The Spanish block for the code "es". Like the others, it runs only when the code matches
		// exactly.
		if (language == "es") {
			stringValues.Add ("lv", "Lv.");
			stringValues.Add ("equip", "Equipar");
			stringValues.Add ("equipped", "Equipado");
			stringValues.Add ("unequip", "Unequip");
			stringValues.Add ("locked", "Bloqueado");
			// The accented "Sí" is stored directly. The key "yes" is the same as in every other
			// block.
			stringValues.Add ("yes", "Sí");
			stringValues.Add ("no", "No");
			stringValues.Add ("maxLevel", "NIVEL MÁXIMO");

			stringValues.Add ("dante", "Dante");
			stringValues.Add ("wyatt", "Wyatt");
			stringValues.Add ("lyle", "Lyle");

			// The value for "noMoreMissions" has no placeholders. It is the whole message shown
			// when this key is looked up.
			stringValues.Add ("noMoreMissions", "Proximamente más misiones");

			// The mission texts here put the count after the verb, "Elimina 10 enemigos ...", and
			// the count matches the key suffix, as in "Dante10".
			stringValues.Add ("Dante10", "Elimina 10 enemigos jugando con Dante");
			stringValues.Add ("Dante15", "Elimina 15 enemigos jugando con Dante");
			stringValues.Add ("Dante25", "Elimina 25 enemigos jugando con Dante");
			stringValues.Add ("Dante50", "Elimina 50 enemigos jugando con Dante");
			stringValues.Add ("Dante100", "Elimina 100 enemigos jugando con Dante");
			stringValues.Add ("Lyle10", "Elimina 10 enemigos jugando con Lyle");
			stringValues.Add ("Lyle15", "Elimina 15 enemigos jugando con Lyle");
			stringValues.Add ("Lyle25", "Elimina 25 enemigos jugando con Lyle");
			stringValues.Add ("Lyle50", "Elimina 50 enemigos jugando con Lyle");
			stringValues.Add ("Lyle100", "Elimina 100 enemigos jugando con Lyle");
			stringValues.Add ("Wyatt10", "Elimina 10 enemigos jugando con Wyatt");
			stringValues.Add ("Wyatt15", "Elimina 15 enemigos jugando con Wyatt");
			stringValues.Add ("Wyatt25", "Elimina 25 enemigos jugando con Wyatt");
			stringValues.Add ("Wyatt50", "Elimina 50 enemigos jugando con Wyatt");
			stringValues.Add ("Wyatt100", "Elimina 100 enemigos jugando con Wyatt");

			stringValues.Add ("Strike5", "Elimina 5 enemigos con Golpe");
			stringValues.Add ("Strike11", "Elimina 11 enemigos con Golpe");
			stringValues.Add ("Strike18", "Elimina 18 enemigos con Golpe");
			stringValues.Add ("Strike26", "Elimina 26 enemigos con Golpe");
			stringValues.Add ("Strike35", "Elimina 35 enemigos con Golpe");
			// The skill names inside the mission texts match this block's titles; "Golpe a Tierra"
			// is also the value of "groundBashTitle". Both places have to change together if a
			// name changes.
			stringValues.Add ("Groundbash3", "Elimina 3 enemigos con Golpe a Tierra");
			stringValues.Add ("Groundbash7", "Elimina 7 enemigos con Golpe a Tierra");
			stringValues.Add ("Groundbash12", "Elimina 12 enemigos con Golpe a Tierra");
			stringValues.Add ("Groundbash18", "Elimina 18 enemigos con Golpe a Tierra");
			stringValues.Add ("Groundbash25", "Elimina 25 enemigos con Golpe a Tierra");
			stringValues.Add ("Painstorm7", "Elimina 7 enemigos con Tormenta de Dolor");
			stringValues.Add ("Painstorm15", "Elimina 15 enemigos con Tormenta de Dolor");
			stringValues.Add ("Painstorm24", "Elimina 24 enemigos con Tormenta de Dolor");
			stringValues.Add ("Painstorm34", "Elimina 34 enemigos con Tormenta de Dolor");
			stringValues.Add ("Painstorm45", "Elimina 45 enemigos con Tormenta de Dolor");
			stringValues.Add ("Earthquake10", "Elimina 10 enemigos con Terremoto");
			stringValues.Add ("Earthquake21", "Elimina 21 enemigos con Terremoto");
			stringValues.Add ("Earthquake33", "Elimina 33 enemigos con Terremoto");
			stringValues.Add ("Earthquake46", "Elimina 46 enemigos con Terremoto");
			stringValues.Add ("Earthquake60", "Elimina 60 enemigos con Terremoto");
			stringValues.Add ("Fireball5", "Elimina 5 enemigos con Bola de Fuego");
			stringValues.Add ("Fireball11", "Elimina 11 enemigos con Bola de Fuego");
			stringValues.Add ("Fireball18", "Elimina 18 enemigos con Bola de Fuego");
			stringValues.Add ("Fireball26", "Elimina 26 enemigos con Bola de Fuego");
			stringValues.Add ("Fireball35", "Elimina 35 enemigos con Bola de Fuego");
			stringValues.Add ("Frostbolt3", "Elimina 3 enemigos con Flecha Helada");
			stringValues.Add ("Frostbolt7", "Elimina 7 enemigos con Flecha Helada");
			stringValues.Add ("Frostbolt12", "Elimina 12 enemigos con Flecha Helada");
			stringValues.Add ("Frostbolt18", "Elimina 18 enemigos con Flecha Helada");
			stringValues.Add ("Frostbolt25", "Elimina 25 enemigos con Flecha Helada");
			stringValues.Add ("Chainlightning5", "Elimina 5 enemigos con Corriente Eléctrica");
			stringValues.Add ("Chainlightning11", "Elimina 11 enemigos con Corriente Eléctrica");
			stringValues.Add ("Chainlightning18", "Elimina 18 enemigos con Corriente Eléctrica");
			stringValues.Add ("Chainlightning26", "Elimina 26 enemigos con Corriente Eléctrica");
			stringValues.Add ("Chainlightning35", "Elimina 35 enemigos con Corriente Eléctrica");
			stringValues.Add ("Flamewave6", "Elimina 6 enemigos con Llamarada");
			stringValues.Add ("Flamewave13", "Elimina 13 enemigos con Llamarada");
			stringValues.Add ("Flamewave21", "Elimina 21 enemigos con Llamarada");
			stringValues.Add ("Flamewave30", "Elimina 30 enemigos con Llamarada");
			stringValues.Add ("Flamewave40", "Elimina 40 enemigos con Llamarada");
			stringValues.Add ("Rainoffire8", "Elimina 8 enemigos con Lluvia de Fuego");
			stringValues.Add ("Rainoffire17", "Elimina 17 enemigos con Lluvia de Fuego");
			stringValues.Add ("Rainoffire27", "Elimina 27 enemigos con Lluvia de Fuego");
			stringValues.Add ("Rainoffire38", "Elimina 38 enemigos con Lluvia de Fuego");
			stringValues.Add ("Rainoffire50", "Elimina 50 enemigos con Lluvia de Fuego");
			stringValues.Add ("Bulletmode5", "Elimina 5 enemigos con Modo Balacera");
			stringValues.Add ("Bulletmode11", "Elimina 11 enemigos con Modo Balacera");
			stringValues.Add ("Bulletmode18", "Elimina 18 enemigos con Modo Balacera");
			stringValues.Add ("Bulletmode26", "Elimina 26 enemigos con Modo Balacera");
			stringValues.Add ("Bulletmode35", "Elimina 35 enemigos con Modo Balacera");
			stringValues.Add ("Burstmode5", "Elimina 5 enemigos con Modo Ráfaga");
			stringValues.Add ("Burstmode11", "Elimina 11 enemigos con Modo Ráfaga");
			stringValues.Add ("Burstmode18", "Elimina 18 enemigos con Modo Ráfaga");
			stringValues.Add ("Burstmode26", "Elimina 26 enemigos con Modo Ráfaga");
			stringValues.Add ("Burstmode35", "Elimina 35 enemigos con Modo Ráfaga");
			stringValues.Add ("Rocketmode4", "Elimina 4 enemigos con Modo Cohete");
			stringValues.Add ("Rocketmode9", "Elimina 9 enemigos con Modo Cohete");
			stringValues.Add ("Rocketmode15", "Elimina 15 enemigos con Modo Cohete");
			stringValues.Add ("Rocketmode22", "Elimina 22 enemigos con Modo Cohete");
			stringValues.Add ("Rocketmode30", "Elimina 30 enemigos con Modo Cohete");
			stringValues.Add ("Minemode3", "Elimina 3 enemigos con Modo Minas");
			stringValues.Add ("Minemode6", "Elimina 6 enemigos con Modo Minas");
			stringValues.Add ("Minemode9", "Elimina 9 enemigos con Modo Minas");
			stringValues.Add ("Minemode12", "Elimina 12 enemigos con Modo Minas");
			stringValues.Add ("Minemode15", "Elimina 15 enemigos con Modo Minas");
			stringValues.Add ("Grenademode10", "Elimina 10 enemigos con Modo Granada");
			stringValues.Add ("Grenademode21", "Elimina 21 enemigos con Modo Granada");
			stringValues.Add ("Grenademode33", "Elimina 33 enemigos con Modo Granada");
			stringValues.Add ("Grenademode46", "Elimina 46 enemigos con Modo Granada");
			stringValues.Add ("Grenademode60", "Elimina 60 enemigos con Modo Granada");

			// The enemy-mission counts match the key suffixes, including the 5, 10, 15, 25, 50
			// sequence for Plants.
			stringValues.Add ("Zombies5", "Elimina 5 Zombis");
			stringValues.Add ("Zombies10", "Elimina 10 Zombis");
			stringValues.Add ("Zombies15", "Elimina 15 Zombis");
			stringValues.Add ("Zombies20", "Elimina 20 Zombis");
			stringValues.Add ("Zombies25", "Elimina 25 Zombis");
			stringValues.Add ("Trolls5", "Elimina 5 Trolls");
			stringValues.Add ("Trolls10", "Elimina 10 Trolls");
			stringValues.Add ("Trolls15", "Elimina 15 Trolls");
			stringValues.Add ("Trolls20", "Elimina 20 Trolls");
			stringValues.Add ("Trolls25", "Elimina 25 Trolls");
			stringValues.Add ("Babydragons5", "Elimina 5 Dragones Bebé");
			stringValues.Add ("Babydragons10", "Elimina 10 Dragones Bebé");
			stringValues.Add ("Babydragons15", "Elimina 15 Dragones Bebé");
			stringValues.Add ("Babydragons20", "Elimina 20 Dragones Bebé");
			stringValues.Add ("Babydragons25", "Elimina 25 Dragones Bebé");
			stringValues.Add ("Bears5", "Elimina 5 Osos");
			stringValues.Add ("Bears10", "Elimina 10 Osos");
			stringValues.Add ("Bears15", "Elimina 15 Osos");
			stringValues.Add ("Bears20", "Elimina 20 Osos");
			stringValues.Add ("Bears25", "Elimina 25 Osos");
			stringValues.Add ("Plants5", "Elimina 5 Plantas");
			stringValues.Add ("Plants10", "Elimina 10 Plantas");
			stringValues.Add ("Plants15", "Elimina 15 Plantas");
			stringValues.Add ("Plants25", "Elimina 25 Plantas");
			stringValues.Add ("Plants50", "Elimina 50 Plantas");
			stringValues.Add ("Vomittrolls5", "Elimina 5 Trolls Vomitivos");
			stringValues.Add ("Vomittrolls10", "Elimina 10 Trolls Vomitivos");
			stringValues.Add ("Vomittrolls15", "Elimina 15 Trolls Vomitivos");
			stringValues.Add ("Vomittrolls20", "Elimina 20 Trolls Vomitivos");
			stringValues.Add ("Vomittrolls25", "Elimina 25 Trolls Vomitivos");
			stringValues.Add ("Mages5", "Elimina 5 Magos");
			stringValues.Add ("Mages10", "Elimina 10 Magos");
			stringValues.Add ("Mages15", "Elimina 15 Magos");
			stringValues.Add ("Mages20", "Elimina 20 Magos");
			stringValues.Add ("Mages25", "Elimina 25 Magos");
			// The boss entries keep the four-key layout per boss. Each per-character variant
			// appends "con" and the name to the base text.
			stringValues.Add ("Dragon1", "Elimina el Dragón");
			stringValues.Add ("Dragondante1", "Elimina el Dragón con Dante");
			stringValues.Add ("Dragonlyle1", "Elimina el Dragón con Lyle");
			stringValues.Add ("Dragonwyatt1", "Elimina el Dragón con Wyatt");
			stringValues.Add ("Bountyhunter1", "Elimina al Cazadora");
			stringValues.Add ("Bountyhunterdante1", "Elimina al Cazadora con Dante");
			stringValues.Add ("Bountyhunterlyle1", "Elimina al Cazadora con Lyle");
			stringValues.Add ("Bountyhunterwyatt1", "Elimina al Cazadora con Wyatt");
			stringValues.Add ("Medusa1", "Elimina a la Medusa");
			stringValues.Add ("Medusadante1", "Elimina a la Medusa con Dante");
			stringValues.Add ("Medusalyle1", "Elimina a la Medusa con Lyle");
			stringValues.Add ("Medusawyatt1", "Elimina a la Medusa con Wyatt");

			// The level keys here are the same sparse set as in the en block: "Level1", "Level3",
			// "Level5".
			stringValues.Add ("Level1", "Completa un nivel");
			stringValues.Add ("Level3", "Completa 3 niveles");
			stringValues.Add ("Level5", "Completa 5 niveles");
			stringValues.Add ("School1", "Completa un nivel en la Escuela");
			stringValues.Add ("Forest1", "Completa un nivel en el Bosque");
			stringValues.Add ("Hq1", "Completa un nivel en el Cuartél");
			stringValues.Add ("Roll2", "Gana 2 niveles consecutivos");
			stringValues.Add ("Roll3", "Gana 3 niveles consecutivos");
			stringValues.Add ("Roll4", "Gana 4 niveles consecutivos");
			stringValues.Add ("Dantelevel1", "Gana un nivel jugando con Dante");
			stringValues.Add ("Dantelevel2", "Gana 2 niveles jugando con Dante");
			stringValues.Add ("Dantelevel3", "Gana 3 niveles jugando con Dante");
			stringValues.Add ("Lylelevel1", "Gana un nivel jugando con Lyle");
			stringValues.Add ("Lylelevel2", "Gana 2 niveles jugando con Lyle");
			stringValues.Add ("Lylelevel3", "Gana 3 niveles jugando con Lyle");
			stringValues.Add ("Wyattlevel1", "Gana un nivel jugando con Wyatt");
			stringValues.Add ("Wyattlevel2", "Gana 2 niveles jugando con Wyatt");
			stringValues.Add ("Wyattlevel3", "Gana 3 niveles jugando con Wyatt");
			stringValues.Add ("Potions1", "Compra una poción (Tienda)");
			stringValues.Add ("Weapons1", "Compra un arma (Tienda)");
			stringValues.Add ("Helmets1", "Usa un casco (Recompensas)");
			// The gold amounts match the key suffixes 200, 1000 and 4000.
			stringValues.Add ("Gold200", "Gana 200 piezas de oro");
			stringValues.Add ("Gold1000", "Gana 1000 piezas de oro");
			stringValues.Add ("Gold4000", "Gana 4000 piezas de oro");

			// The tt/tb pairs in this block are in numeric order with the unknown pair first, as
			// in the ptbr block. Lookups behave the same whatever the order.
			stringValues.Add ("ttunknown", "Título");
			stringValues.Add ("tbunknown", "Desconocido");
			// "tt01", "tt03" and "tt09" all hold "El". Duplicate values are allowed because Add
			// checks only keys.
			stringValues.Add ("tt01", "El");
			stringValues.Add ("tb01", "Novato");
			stringValues.Add ("tt02", "Pesadilla de");
			stringValues.Add ("tb02", "Monstruos");
			stringValues.Add ("tt03", "El");
			stringValues.Add ("tb03", "Cuadrangulador");
			stringValues.Add ("tt04", "Cargador de");
			stringValues.Add ("tb04", "Batalla");
			stringValues.Add ("tt05", "Luchador de");
			stringValues.Add ("tb05", "Monstruos");
			stringValues.Add ("tt06", "Comandante de");
			stringValues.Add ("tb06", "Monstruos");
			stringValues.Add ("tt07", "Artillero");
			stringValues.Add ("tb07", "Supremo");
			stringValues.Add ("tt08", "Hijo del");
			stringValues.Add ("tb08", "Valhalla");
			stringValues.Add ("tt09", "El");
			stringValues.Add ("tb09", "Legionario");
			stringValues.Add ("tt10", "Espíritu del");
			stringValues.Add ("tb10", "Viento");
			stringValues.Add ("tt11", "Bandido de la");
			stringValues.Add ("tb11", "Carretera");
			stringValues.Add ("tt12", "Hijo de");
			stringValues.Add ("tb12", "Dragón");
			stringValues.Add ("tt13", "Creador de");
			stringValues.Add ("tb13", "Gases");
			stringValues.Add ("tt14", "Doblador de");
			stringValues.Add ("tb14", "Hierro");
			stringValues.Add ("tt15", "Maestro");
			stringValues.Add ("tb15", "Ninja");
			stringValues.Add ("tt16", "Quijada de");
			stringValues.Add ("tb16", "Hierro");
			stringValues.Add ("tt17", "Soldado");
			stringValues.Add ("tb17", "Espacial");
			stringValues.Add ("tt18", "Barón");
			stringValues.Add ("tb18", "Rojo");
			stringValues.Add ("tt19", "Ruina de los");
			stringValues.Add ("tb19", "Murciélagos");
			stringValues.Add ("tt20", "Asesino de");
			stringValues.Add ("tb20", "Trolls");
			stringValues.Add ("tt21", "Hombre de la");
			stringValues.Add ("tb21", "Máscara de Hierro");
			stringValues.Add ("tt22", "Amo de los");
			stringValues.Add ("tb22", "Mares");
			stringValues.Add ("tt23", "Prodigio");
			stringValues.Add ("tb23", "Alienígena");
			stringValues.Add ("tt24", "Cazador de");
			stringValues.Add ("tb24", "Monstruos");
			stringValues.Add ("tt25", "Emperador de");
			stringValues.Add ("tb25", "Monstruos");
			stringValues.Add ("tt26", "Poderoso");
			stringValues.Add ("tb26", "Hechizero");
			stringValues.Add ("tt27", "Piromante");
			stringValues.Add ("tb27", "Asmático");
			stringValues.Add ("tt28", "Punk");
			stringValues.Add ("tb28", "Espinoso");
			stringValues.Add ("tt29", "Asesino de");
			stringValues.Add ("tb29", "Dragones");
			stringValues.Add ("tt30", "El Último");
			stringValues.Add ("tb30", "Samurai");
			stringValues.Add ("tt31", "Conquistador de");
			stringValues.Add ("tb31", "Todos los Mundos");

			// The reset text starts with an inverted question mark. It is stored and returned
			// unchanged on every path except "ar".
			stringValues.Add ("resetLabel", "¿Seguro que deseas BORRAR todo tu progreso y REINICIAR el juego? Este proceso es irreversible.");

			// This template uses {0} twice and {1} once, like the en template, so the same two
			// arguments format it.
			stringValues.Add ("itemInUse", "Este ítem está equipado por {0}. Quieres sacárselo a {0} y asignárselo a {1}?");
			
			// The item keys match the en block. As in ptbr, dw01 keeps its en value while the
			// other dw values change.
			stringValues.Add ("dw01", "Cracker");
			stringValues.Add ("dw02", "Asesino de Duendes");
			stringValues.Add ("dw03", "Partidor de Osos");
			stringValues.Add ("dw04", "Lengua de Dragon");
			
			stringValues.Add ("ww01", "Rayburner A3");
			stringValues.Add ("ww02", "Blastaton 2.0");
			stringValues.Add ("ww03", "Broadzooka GTX");
			stringValues.Add ("ww04", "Electroblaster V2");
			
			// The lw names carry accented letters such as "ó" and "ú", stored directly in the
			// literals.
			stringValues.Add ("lw01", "Bastón de Hielo");
			stringValues.Add ("lw02", "Luna Tóxica");
			stringValues.Add ("lw03", "Bambú Cristalizado");
			stringValues.Add ("lw04", "Cola de Fénix");
			
			stringValues.Add ("hPotion", "Poción de Vida");
			stringValues.Add ("hPotionDesc", "Cura a todos los héroes");

			// The skill descriptions here use "monstruos" where the en block uses another word.
			// This is text only; keys and behaviour are the same.
			stringValues.Add ("strikeDesc", "Golpea las caras de los monstruos que osen acercársete.");
			stringValues.Add ("strikeTitle", "Golpe");
			stringValues.Add ("groundBashDesc", "Golpea el suelo con fuerza y observa como los monstruos vuelan lejos de ti.");
			stringValues.Add ("groundBashTitle", "Golpe a Tierra");
			stringValues.Add ("chargeDesc", "¡A la carga! Corre para pegarle a los monstruos en la cara o escapa a un área segura.");
			stringValues.Add ("chargeTitle", "Embestida");
			stringValues.Add ("painStormDesc", "Comienza a girar tu cabeza y arma, pegando y protegiéndote de los ataques enemigos.");
			stringValues.Add ("painStormTitle", "Tormenta de Dolor");
			stringValues.Add ("earthquakeDesc", "Golpea tu arma al suelo, causando un terremoto. Un terremoto. Con tu arma.");
			stringValues.Add ("earthquakeTitle", "Terremoto");

			// The escaped \" sequences put literal double quotes into the value. An unescaped
			// quote would end the C# string literal early and the file would not compile.
			stringValues.Add ("bulletModeDesc", "Pon tu arma en \"Modo disparos\" y pulveriza a esos monstruos.");
			stringValues.Add ("bulletModeTitle", "Modo Balacera");
			stringValues.Add ("burstModeDesc", "En \"Modo Ráfaga\" tu arma tira 8 proyectiles a la vez, pegándole a los monstruos al frente.");
			stringValues.Add ("burstModeTitle", "Modo Ráfaga");
			stringValues.Add ("rocketModeDesc", "Dispara un cohete que explota al contacto, causando daño en un área grande.");
			stringValues.Add ("rocketModeTitle", "Modo Cohete");
			stringValues.Add ("mineModeDesc", "Tira 5 minas frente tuyo, que duran 15 segundos o explotan cuando un monstruo las pisa.");
			stringValues.Add ("mineModeTitle", "Modo Minas");
			stringValues.Add ("grenadeModeDesc", "Usa el \"Modo Granada\" para tirar una poderosa granada que haga volar a los monstruos por el aire.");
			stringValues.Add ("grenadeModeTitle", "Modo Granada");
			
			stringValues.Add ("fireballDesc", "La Bola de Fuego puede eliminar cualquier monstruo. Eso, claro está, si no te importa el olor a quemado.");
			stringValues.Add ("fireballTitle", "Bola de Fuego");

			stringValues.Add ("frostboltDesc", "Cualquier monstruo se va a congelar después de que la Flecha Helada lo atraviese.");
			stringValues.Add ("frostboltTitle", "Flecha Helada");

			stringValues.Add ("chainLightningDesc", "Hasta cuatro monstruos estarán unidos para siempre... ¡por la electricidad!");
			stringValues.Add ("chainLightningTitle", "Corriente Eléctrica");

			stringValues.Add ("flameWaveDesc", "Lanza una oleada de llamas que queman todo alrededor tuyo. Por suerte solo afecta a los monstruos.");
			stringValues.Add ("flameWaveTitle", "Llamarada");

			stringValues.Add ("rainOfFireDesc", "Invoca 20 meteoritos del espacio para mandar a los monstruos a donde habían salido.");
			stringValues.Add ("rainOfFireTitle", "Lluvia de Fuego");

			// The credit labels in this block hold the same text as the en block. Switching
			// between en and es leaves the credits unchanged.
			stringValues.Add("cdb", "Developed by");
			stringValues.Add("cgd", "Game Design");
			stringValues.Add("cp", "Programming");
			stringValues.Add("cmaa", "3D Modeling and Animation");
			stringValues.Add("ctai", "Textures and Interfaces");
			stringValues.Add("ccnla", "Lumora Media Latin America");
			stringValues.Add("cdmd", "Digital Media Director");
			stringValues.Add("cdmm", "Digital Media Manager");
			stringValues.Add("cdms", "Digital Media Specialist");
			stringValues.Add("cgmc", "Games & Mobile Coordinator");
			stringValues.Add("csd", "Sound Design");
		}

		// The French block for the code "fr". It fills the same key families as the other blocks.
		if (language == "fr") {
			stringValues.Add ("lv", "Lv.");
			// Values with accented capitals, such as "Équiper", are stored as written. The
			// comparer applies only to keys, so accents in values never affect lookup.
			stringValues.Add ("equip", "Équiper");
			stringValues.Add ("equipped", "Équipé");
			stringValues.Add ("unequip", "Ôter");
			stringValues.Add ("locked", "Verrouillé");
			stringValues.Add ("yes", "Oui");
			stringValues.Add ("no", "Non");
			stringValues.Add ("maxLevel", "NIVEAU MAX");

			stringValues.Add ("dante", "Dante");
			stringValues.Add ("wyatt", "Wyatt");
			stringValues.Add ("lyle", "Lyle");

			// Values vary widely in length between languages; this message is much longer than the
			// en one. This class does no truncation or wrapping, so the label receives the full
			// string.
			stringValues.Add ("noMoreMissions", "D'autres missions seront prochainement disponibles");

			// The character missions here are shorter, "Tue 10 ennemis avec Dante". The count
			// still matches the key suffix.
			stringValues.Add ("Dante10", "Tue 10 ennemis avec Dante");
			stringValues.Add ("Dante15", "Tue 15 ennemis avec Dante");
			stringValues.Add ("Dante25", "Tue 25 ennemis avec Dante");
			stringValues.Add ("Dante50", "Tue 50 ennemis avec Dante");
			stringValues.Add ("Dante100", "Tue 100 ennemis avec Dante");
			stringValues.Add ("Lyle10", "Tue 10 ennemis avec Lyle");
			stringValues.Add ("Lyle15", "Tue 15 ennemis avec Lyle");
			stringValues.Add ("Lyle25", "Tue 25 ennemis avec Lyle");
			stringValues.Add ("Lyle50", "Tue 50 ennemis avec Lyle");
			stringValues.Add ("Lyle100", "Tue 100 ennemis avec Lyle");
			stringValues.Add ("Wyatt10", "Tue 10 ennemis avec Wyatt");
			stringValues.Add ("Wyatt15", "Tue 15 ennemis avec Wyatt");
			stringValues.Add ("Wyatt25", "Tue 25 ennemis avec Wyatt");
			stringValues.Add ("Wyatt50", "Tue 50 ennemis avec Wyatt");
			stringValues.Add ("Wyatt100", "Tue 100 ennemis avec Wyatt");

			stringValues.Add ("Strike5", "Tue 5 ennemis avec le Coup");
			stringValues.Add ("Strike11", "Tue 11 ennemis avec le Coup");
			stringValues.Add ("Strike18", "Tue 18 ennemis avec le Coup");
			stringValues.Add ("Strike26", "Tue 26 ennemis avec le Coup");
			stringValues.Add ("Strike35", "Tue 35 ennemis avec le Coup");
			stringValues.Add ("Groundbash3", "Tue 3 ennemis avec la Frappe au sol");
			stringValues.Add ("Groundbash7", "Tue 7 ennemis avec la Frappe au sol");
			stringValues.Add ("Groundbash12", "Tue 12 ennemis avec la Frappe au sol");
			stringValues.Add ("Groundbash18", "Tue 18 ennemis avec la Frappe au sol");
			stringValues.Add ("Groundbash25", "Tue 25 ennemis avec la Frappe au sol");
			stringValues.Add ("Painstorm7", "Tue 7 ennemis avec la Tempête de douleur");
			stringValues.Add ("Painstorm15", "Tue 15 ennemis avec la Tempête de douleur");
			stringValues.Add ("Painstorm24", "Tue 24 ennemis avec la Tempête de douleur");
			stringValues.Add ("Painstorm34", "Tue 34 ennemis avec la Tempête de douleur");
			stringValues.Add ("Painstorm45", "Tue 45 ennemis avec la Tempête de douleur");
			stringValues.Add ("Earthquake10", "Tue 10 ennemis avec le Séisme");
			stringValues.Add ("Earthquake21", "Tue 21 ennemis avec le Séisme");
			stringValues.Add ("Earthquake33", "Tue 33 ennemis avec le Séisme");
			stringValues.Add ("Earthquake46", "Tue 46 ennemis avec le Séisme");
			stringValues.Add ("Earthquake60", "Tue 60 ennemis avec le Séisme");
			stringValues.Add ("Fireball5", "Tue 5 ennemis avec la Boule de feu");
			stringValues.Add ("Fireball11", "Tue 11 ennemis avec la Boule de feu");
			stringValues.Add ("Fireball18", "Tue 18 ennemis avec la Boule de feu");
			stringValues.Add ("Fireball26", "Tue 26 ennemis avec la Boule de feu");
			stringValues.Add ("Fireball35", "Tue 35 ennemis avec la Boule de feu");
			stringValues.Add ("Frostbolt3", "Tue 3 ennemis avec l'Éclair de glace");
			stringValues.Add ("Frostbolt7", "Tue 7 ennemis avec l'Éclair de glace");
			stringValues.Add ("Frostbolt12", "Tue 12 ennemis avec l'Éclair de glace");
			stringValues.Add ("Frostbolt18", "Tue 18 ennemis avec l'Éclair de glace");
			stringValues.Add ("Frostbolt25", "Tue 25 ennemis avec l'Éclair de glace");
			stringValues.Add ("Chainlightning5", "Tue 5 ennemis avec la Chaîne de foudre");
			stringValues.Add ("Chainlightning11", "Tue 11 ennemis avec la Chaîne de foudre");
			stringValues.Add ("Chainlightning18", "Tue 18 ennemis avec la Chaîne de foudre");
			stringValues.Add ("Chainlightning26", "Tue 26 ennemis avec la Chaîne de foudre");
			stringValues.Add ("Chainlightning35", "Tue 35 ennemis avec la Chaîne de foudre");
			stringValues.Add ("Flamewave6", "Tue 6 ennemis avec la Vague de flammes");
			stringValues.Add ("Flamewave13", "Tue 13 ennemis avec la Vague de flammes");
			stringValues.Add ("Flamewave21", "Tue 21 ennemis avec la Vague de flammes");
			stringValues.Add ("Flamewave30", "Tue 30 ennemis avec la Vague de flammes");
			stringValues.Add ("Flamewave40", "Tue 40 ennemis avec la Vague de flammes");
			stringValues.Add ("Rainoffire8", "Tue 8 ennemis avec la Pluie de feu");
			stringValues.Add ("Rainoffire17", "Tue 17 ennemis avec la Pluie de feu");
			stringValues.Add ("Rainoffire27", "Tue 27 ennemis avec la Pluie de feu");
			stringValues.Add ("Rainoffire38", "Tue 38 ennemis avec la Pluie de feu");
			stringValues.Add ("Rainoffire50", "Tue 50 ennemis avec la Pluie de feu");
			// The mode missions use "en utilisant le", while the skill missions above use "avec".
			// The keys follow the same pattern in both cases.
			stringValues.Add ("Bulletmode5", "Tue 5 ennemis en utilisant le Mode balle");
			stringValues.Add ("Bulletmode11", "Tue 11 ennemis en utilisant le Mode balle");
			stringValues.Add ("Bulletmode18", "Tue 18 ennemis en utilisant le Mode balle");
			stringValues.Add ("Bulletmode26", "Tue 26 ennemis en utilisant le Mode balle");
			stringValues.Add ("Bulletmode35", "Tue 35 ennemis en utilisant le Mode balle");
			stringValues.Add ("Burstmode5", "Tue 5 ennemis en utilisant le Mode rafale");
			stringValues.Add ("Burstmode11", "Tue 11 ennemis en utilisant le Mode rafale");
			stringValues.Add ("Burstmode18", "Tue 18 ennemis en utilisant le Mode rafale");
			stringValues.Add ("Burstmode26", "Tue 26 ennemis en utilisant le Mode rafale");
			stringValues.Add ("Burstmode35", "Tue 35 ennemis en utilisant le Mode rafale");
			stringValues.Add ("Rocketmode4", "Tue 4 ennemis en utilisant le Mode fusée");
			stringValues.Add ("Rocketmode9", "Tue 9 ennemis en utilisant le Mode fusée");
			stringValues.Add ("Rocketmode15", "Tue 15 ennemis en utilisant le Mode fusée");
			stringValues.Add ("Rocketmode22", "Tue 22 ennemis en utilisant le Mode fusée");
			stringValues.Add ("Rocketmode30", "Tue 30 ennemis en utilisant le Mode fusée");
			stringValues.Add ("Minemode3", "Tue 3 ennemis en utilisant le Mode Mine");
			stringValues.Add ("Minemode6", "Tue 6 ennemis en utilisant le Mode Mine");
			stringValues.Add ("Minemode9", "Tue 9 ennemis en utilisant le Mode Mine");
			stringValues.Add ("Minemode12", "Tue 12 ennemis en utilisant le Mode Mine");
			stringValues.Add ("Minemode15", "Tue 15 ennemis en utilisant le Mode Mine");
			stringValues.Add ("Grenademode10", "Tue 10 ennemis en utilisant le Mode grenade");
			stringValues.Add ("Grenademode21", "Tue 21 ennemis en utilisant le Mode grenade");
			stringValues.Add ("Grenademode33", "Tue 33 ennemis en utilisant le Mode grenade");
			stringValues.Add ("Grenademode46", "Tue 46 ennemis en utilisant le Mode grenade");
			stringValues.Add ("Grenademode60", "Tue 60 ennemis en utilisant le Mode grenade");

			// The enemy-mission counts match the key suffixes in this block, e.g. "Zombies25"
			// reads "Tue 25 Zombies".
			stringValues.Add ("Zombies5", "Tue 5 Zombies");
			stringValues.Add ("Zombies10", "Tue 10 Zombies");
			stringValues.Add ("Zombies15", "Tue 15 Zombies");
			stringValues.Add ("Zombies20", "Tue 20 Zombies");
			stringValues.Add ("Zombies25", "Tue 25 Zombies");
			stringValues.Add ("Trolls5", "Tue 5 Trolls");
			stringValues.Add ("Trolls10", "Tue 10 Trolls");
			stringValues.Add ("Trolls15", "Tue 15 Trolls");
			stringValues.Add ("Trolls20", "Tue 20 Trolls");
			stringValues.Add ("Trolls25", "Tue 25 Trolls");
			stringValues.Add ("Babydragons5", "Tue 5 Bébés Dragons");
			stringValues.Add ("Babydragons10", "Tue 10 Bébés Dragons");
			stringValues.Add ("Babydragons15", "Tue 15 Bébés Dragons");
			stringValues.Add ("Babydragons20", "Tue 20 Bébés Dragons");
			stringValues.Add ("Babydragons25", "Tue 25 Bébés Dragons");
			stringValues.Add ("Bears5", "Tue 5 Ours");
			stringValues.Add ("Bears10", "Tue 10 Ours");
			stringValues.Add ("Bears15", "Tue 15 Ours");
			stringValues.Add ("Bears20", "Tue 20 Ours");
			stringValues.Add ("Bears25", "Tue 25 Ours");
			stringValues.Add ("Plants5", "Tue 5 Plantes");
			stringValues.Add ("Plants10", "Tue 10 Plantes");
			stringValues.Add ("Plants15", "Tue 15 Plantes");
			stringValues.Add ("Plants25", "Tue 25 Plantes");
			stringValues.Add ("Plants50", "Tue 50 Plantes");
			stringValues.Add ("Vomittrolls5", "Tue 5 Trolls Vomisseurs");
			stringValues.Add ("Vomittrolls10", "Tue 10 Trolls Vomisseurs");
			stringValues.Add ("Vomittrolls15", "Tue 15 Trolls Vomisseurs");
			stringValues.Add ("Vomittrolls20", "Tue 20 Trolls Vomisseurs");
			stringValues.Add ("Vomittrolls25", "Tue 25 Trolls Vomisseurs");
			stringValues.Add ("Mages5", "Tue 5 Mages");
			stringValues.Add ("Mages10", "Tue 10 Mages");
			stringValues.Add ("Mages15", "Tue 15 Mages");
			stringValues.Add ("Mages20", "Tue 20 Mages");
			stringValues.Add ("Mages25", "Tue 25 Mages");
			// The boss entries keep the en layout. Each per-character key appends "avec" and the
			// name.
			stringValues.Add ("Dragon1", "Tue le Dragon");
			stringValues.Add ("Dragondante1", "Tue le Dragon avec Dante");
			stringValues.Add ("Dragonlyle1", "Tue le Dragon avec Lyle");
			stringValues.Add ("Dragonwyatt1", "Tue le Dragon avec Wyatt");
			stringValues.Add ("Bountyhunter1", "Tue le Chasseur de Primes");
			stringValues.Add ("Bountyhunterdante1", "Tue le Chasseur de Primes avec Dante");
			stringValues.Add ("Bountyhunterlyle1", "Tue le Chasseur de Primes avec Lyle");
			stringValues.Add ("Bountyhunterwyatt1", "Tue le Chasseur de Primes avec Wyatt");
			stringValues.Add ("Medusa1", "Tue la Méduse");
			stringValues.Add ("Medusadante1", "Tue la Méduse avec Dante");
			stringValues.Add ("Medusalyle1", "Tue la Méduse avec Lyle");
			stringValues.Add ("Medusawyatt1", "Tue la Méduse avec Wyatt");

			// The level texts use "Termine" and the key suffixes 1, 3 and 5 as in other blocks.
			stringValues.Add ("Level1", "Termine un niveau");
			stringValues.Add ("Level3", "Termine 3 niveaux");
			stringValues.Add ("Level5", "Termine 5 niveaux");
			stringValues.Add ("School1", "Termine un niveau à l'école");
			stringValues.Add ("Forest1", "Termine un niveau dans la forêt");
			stringValues.Add ("Hq1", "Termine un niveau au quartier général");
			// The "Roll" texts here are phrased differently from en but keep the count from the
			// key: "Roll2" shows 2.
			stringValues.Add ("Roll2", "Finis 2 niveaux sans perdre de partie");
			stringValues.Add ("Roll3", "Finis 3 niveaux sans perdre de partie");
			stringValues.Add ("Roll4", "Finis 4 niveaux sans perdre de partie");
			stringValues.Add ("Dantelevel1", "Termine un niveau avec Dante");
			stringValues.Add ("Dantelevel2", "Termine 2 niveaux avec Dante");
			stringValues.Add ("Dantelevel3", "Termine 3 niveaux avec Dante");
			stringValues.Add ("Lylelevel1", "Termine un niveau avec Lyle");
			stringValues.Add ("Lylelevel2", "Termine 2 niveaux avec Lyle");
			stringValues.Add ("Lylelevel3", "Termine 3 niveaux avec Lyle");
			stringValues.Add ("Wyattlevel1", "Termine un niveau avec Wyatt");
			stringValues.Add ("Wyattlevel2", "Termine 2 niveaux avec Wyatt");
			stringValues.Add ("Wyattlevel3", "Termine 3 niveaux avec Wyatt");
			stringValues.Add ("Potions1", "Achète une potion (Boutique)");
			stringValues.Add ("Weapons1", "Achète une arme (Boutique)");
			stringValues.Add ("Helmets1", "Équipe-toi d'un casque (Récompenses)");
			stringValues.Add ("Gold200", "Gagne 200 pièces en or");
			stringValues.Add ("Gold1000", "Gagne 1000 pièces en or");
			stringValues.Add ("Gold4000", "Gagne 4000 pièces en or");

			// As in the en block, the tt/tb pairs here are added in an order other than numeric,
			// with the unknown pair placed last. Lookups ignore that order.
			stringValues.Add ("tt23", "Prodige de");
			stringValues.Add ("tb23", "l'Alien");
			stringValues.Add ("tt27", "Pyromane");
			stringValues.Add ("tb27", "Asthmatique");
			stringValues.Add ("tt19", "Fléau des");
			stringValues.Add ("tb19", "Chauve-souris");
			stringValues.Add ("tt04", "Chargeur de");
			stringValues.Add ("tb04", "Bataille");
			stringValues.Add ("tt31", "Conquérant de");
			stringValues.Add ("tb31", "tous les Mondes");
			stringValues.Add ("tt29", "Pourfendeur");
			stringValues.Add ("tb29", "de Dragons");
			stringValues.Add ("tt12", "Fils du");
			stringValues.Add ("tb12", "Dragon");
			stringValues.Add ("tt13", "Fabricant");
			stringValues.Add ("tb13", "de Gaz");
			stringValues.Add ("tt03", "Champion");
			stringValues.Add ("tb03", "Incontesté");
			stringValues.Add ("tt14", "Plieur");
			stringValues.Add ("tb14", "de Fer");
			stringValues.Add ("tt16", "Mâchoire");
			stringValues.Add ("tb16", "en Acier");
			stringValues.Add ("tt30", "Le Dernier");
			stringValues.Add ("tb30", "Samouraï");
			// "tb06", "tb25", "tb02" and "tb05" all hold "Envahisseur". This is allowed, because
			// only keys have to be unique for Add.
			stringValues.Add ("tt06", "Commandant");
			stringValues.Add ("tb06", "Envahisseur");
			stringValues.Add ("tt25", "Empereur");
			stringValues.Add ("tb25", "Envahisseur");
			stringValues.Add ("tt02", "Cauchemar");
			stringValues.Add ("tb02", "Envahisseur");
			stringValues.Add ("tt05", "Combattant");
			stringValues.Add ("tb05", "Envahisseur");
			stringValues.Add ("tt21", "L'homme au");
			stringValues.Add ("tb21", "Masque de Fer");
			stringValues.Add ("tt26", "Sorcier");
			stringValues.Add ("tb26", "Tout-Puissant");
			stringValues.Add ("tt24", "Chasseur de");
			stringValues.Add ("tb24", "Monstres");
			stringValues.Add ("tt15", "Maître");
			stringValues.Add ("tb15", "Ninja");
			stringValues.Add ("tt18", "Baron");
			stringValues.Add ("tb18", "Rouge");
			stringValues.Add ("tt11", "Voleur de");
			stringValues.Add ("tb11", "grand Chemin");
			stringValues.Add ("tt22", "Maître des");
			stringValues.Add ("tb22", "Mers");
			stringValues.Add ("tt08", "Fils de");
			stringValues.Add ("tb08", "Valhalla");
			stringValues.Add ("tt17", "Space");
			stringValues.Add ("tb17", "Marine");
			stringValues.Add ("tt28", "Punk");
			stringValues.Add ("tb28", "Féroce");
			stringValues.Add ("tt10", "Esprit");
			stringValues.Add ("tb10", "du Vent");
			stringValues.Add ("tt09", "Le");
			stringValues.Add ("tb09", "Légionnaire");
			stringValues.Add ("tt01", "Le");
			stringValues.Add ("tb01", "Débutant");
			stringValues.Add ("tt07", "Mitrailleur");
			stringValues.Add ("tb07", "Émérite");
			stringValues.Add ("tt20", "Pourfendeur");
			stringValues.Add ("tb20", "de Troll");
			stringValues.Add ("ttunknown", "Titre");
			stringValues.Add ("tbunknown", "Inconnu");

			// The reset text ends with a sentence that has no placeholders, so it is shown as
			// stored.
			stringValues.Add ("resetLabel", "Veux-tu SUPPRIMER ta partie et RECOMMENCER le jeu ? Ta partie sera définitivement perdue.");

			// Here {0} opens the sentence and {1} ends it. Placeholders are matched by index, not
			// by position, so moving them in a translation works as long as the indices stay 0 and
			// 1.
			stringValues.Add ("itemInUse", "{0} est actuellement équipé de cet article. Veux-tu l'enlever de {0} pour en équiper {1}?");
			
			// In this block every dw value, including dw01, differs from the en value. A block may
			// translate any subset of the item names.
			stringValues.Add ("dw01", "Casseur");
			stringValues.Add ("dw02", "Pourfendeur de Troll");
			stringValues.Add ("dw03", "Massacreur D'ours");
			stringValues.Add ("dw04", "Langue de Dragon");
			
			stringValues.Add ("ww01", "Rayburner A3");
			stringValues.Add ("ww02", "Blastaton 2.0");
			// Only ww03 differs from the en value; the other three ww values match it. Each key is
			// set on its own, so one name can change while the rest stay.
			stringValues.Add ("ww03", "Énorme Bazooka GTX");
			stringValues.Add ("ww04", "Electroblaster V2");
			
			stringValues.Add ("lw01", "Bâton Congelé");
			stringValues.Add ("lw02", "Lune Toxique");
			stringValues.Add ("lw03", "Bambou de Crystal");
			stringValues.Add ("lw04", "Queue de Phénix");
			
			// The potion entries change text only. The keys are the same as in every other block.
			stringValues.Add ("hPotion", "Potion de Vie");
			stringValues.Add ("hPotionDesc", "Guérit tous les personnages");

			// The French descriptions use "ennemis" throughout. The text is stored as written.
			stringValues.Add ("strikeDesc", "Donne un coup avec ton arme sur les ennemis qui osent t'approcher de trop près.");
			stringValues.Add ("strikeTitle", "Coup");
			stringValues.Add ("groundBashDesc", "Cogne le sol de toutes tes forces et regarde tes ennemis voler alentour.");
			stringValues.Add ("groundBashTitle", "Frappe au sol");
			stringValues.Add ("chargeDesc", "Chargé! Fonce sur tes ennemis pour les attaquer sans détour ou pour gagner un lieu sûr.");
			stringValues.Add ("chargeTitle", "Charge");
			stringValues.Add ("painStormDesc", "Tourne sur toi-même arme en main pour renvoyer tout projectile et foudroyer les ennemis les plus proches.");
			stringValues.Add ("painStormTitle", "Tempête de Douleur");
			stringValues.Add ("earthquakeDesc", "Provoque un tremblement de terre en abattant ton arme contre le sol. Oui, un tremblement de terre. Avec ton arme.");
			stringValues.Add ("earthquakeTitle", "Séisme");

			// The guillemets with inner spaces, and the trailing space after the final full stop,
			// are stored as written. A lookup returns the string including that trailing space.
			stringValues.Add ("bulletModeDesc", "Mets ton arme en « Mode Balle » et mitraille tes ennemis. ");
			stringValues.Add ("bulletModeTitle", "Mode Balle");
			stringValues.Add ("burstModeDesc", "En « Mode Rafale », ton arme tire 8 projectiles d'un coup pour abattre les ennemis qui se trouvent devant toi.");
			stringValues.Add ("burstModeTitle", "Mode Rafale");
			stringValues.Add ("rocketModeDesc", "Lance une fusée qui, sans surprise, explose au moindre contact pour ratiboiser une région large et les ennemis qui s'y trouvent.");
			stringValues.Add ("rocketModeTitle", "Mode Fusée");
			stringValues.Add ("mineModeDesc", "Lance 5 mines, l'une après l'autre, devant toi. Chaque mine dure 15 secondes ou explose dès qu'un ennemi la touche.");
			stringValues.Add ("mineModeTitle", "Mode Mine");
			stringValues.Add ("grenadeModeDesc", "Utilise le « Mode Grenade » pour lancer une grenade dévastatrice qui renverra tes ennemis d'où ils viennent !");
			stringValues.Add ("grenadeModeTitle", "Mode Grenade");
			
			stringValues.Add ("fireballDesc", "La Boule de feu peut réduire tout ennemi en cendres, si l'odeur de barbecue ne te dérange pas.");
			stringValues.Add ("fireballTitle", "Boule de Feu");

			stringValues.Add ("frostboltDesc", "L'Éclair de glace refroidit instantanément tout ennemi sur lequel il s'abat.");
			stringValues.Add ("frostboltTitle", "Éclair de Glace");

			stringValues.Add ("chainLightningDesc", "Jusqu'à 4 ennemis seront liés à jamais... par la foudre!");
			stringValues.Add ("chainLightningTitle", "Chaîne de Foudre");

			stringValues.Add ("flameWaveDesc", "Lance une vague de flammes magique qui ne brûle que les ennemis qui t'entourent.");
			stringValues.Add ("flameWaveTitle", "Vague de Flammes");

			stringValues.Add ("rainOfFireDesc", "Fais tomber 20 météores autour de toi et renvoie tes ennemis d'où ils viennent.");
			stringValues.Add ("rainOfFireTitle", "Pluie de Feu");

			// The credit labels are translated, keyed by the same short codes.
			stringValues.Add("cdb", "Développé par");
			stringValues.Add("cgd", "Concept du Jeu");
			stringValues.Add("cp", "Programmation");
			stringValues.Add("cmaa", "Modélisation 3D et Animation");
			stringValues.Add("ctai", "Textures et Interfaces");
			stringValues.Add("ccnla", "Lumora Media Amérique Latine");
			stringValues.Add("cdmd", "Directeur des Médias Numériques");
			stringValues.Add("cdmm", "Gestionnaire des Médias Numériques");
			stringValues.Add("cdms", "Spécialiste des Médias Numériques");
			stringValues.Add("cgmc", "Coordinateur Jeux et Mobile");
			stringValues.Add("csd", "Conception Sonore");
		}

		// The Italian block for the code "it". Like the rest, it runs only on an exact match.
		if (language == "it") {
			stringValues.Add ("lv", "Lv.");
			// The Italian equip words replace the en values. The key names stay as in every block.
			stringValues.Add ("equip", "Attrezza");
			stringValues.Add ("equipped", "Attrezzato");
			stringValues.Add ("unequip", "Disattrezza");
			stringValues.Add ("locked", "Bloccato");
			stringValues.Add ("yes", "Sì");
			stringValues.Add ("no", "No");
			stringValues.Add ("maxLevel", "LIVELLO MASSIMO");

			stringValues.Add ("dante", "Dante");
			stringValues.Add ("wyatt", "Wyatt");
			stringValues.Add ("lyle", "Lyle");

			stringValues.Add ("noMoreMissions", "Nuove missioni in arrivo");

			// The character missions put the name first, "Gioca con Dante ed elimina 10 nemici",
			// while the count still matches the key suffix.
			stringValues.Add ("Dante10", "Gioca con Dante ed elimina 10 nemici");
			stringValues.Add ("Dante15", "Gioca con Dante ed elimina 15 nemici");
			stringValues.Add ("Dante25", "Gioca con Dante ed elimina 25 nemici");
			stringValues.Add ("Dante50", "Gioca con Dante ed elimina 50 nemici");
			stringValues.Add ("Dante100", "Gioca con Dante ed elimina 100 nemici");
			stringValues.Add ("Lyle10", "Gioca con Lyle ed elimina 10 nemici");
			stringValues.Add ("Lyle15", "Gioca con Lyle ed elimina 15 nemici");
			stringValues.Add ("Lyle25", "Gioca con Lyle ed elimina 25 nemici");
			stringValues.Add ("Lyle50", "Gioca con Lyle ed elimina 50 nemici");
			stringValues.Add ("Lyle100", "Gioca con Lyle ed elimina 100 nemici");
			stringValues.Add ("Wyatt10", "Gioca con Wyatt ed elimina 10 nemici");
			stringValues.Add ("Wyatt15", "Gioca con Wyatt ed elimina 15 nemici");
			stringValues.Add ("Wyatt25", "Gioca con Wyatt ed elimina 25 nemici");
			stringValues.Add ("Wyatt50", "Gioca con Wyatt ed elimina 50 nemici");
			stringValues.Add ("Wyatt100", "Gioca con Wyatt ed elimina 100 nemici");

			// The skill names inside these texts match the titles later in this block;
			// "Percuotisuolo" is also the value of "groundBashTitle".
			stringValues.Add ("Strike5", "Elimina 5 nemici con il Battiduro");
			stringValues.Add ("Strike11", "Elimina 11 nemici con il Battiduro");
			stringValues.Add ("Strike18", "Elimina 18 nemici con il Battiduro");
			stringValues.Add ("Strike26", "Elimina 26 nemici con il Battiduro");
			stringValues.Add ("Strike35", "Elimina 35 nemici con il Battiduro");
			stringValues.Add ("Groundbash3", "Elimina 3 nemici con il Percuotisuolo");
			stringValues.Add ("Groundbash7", "Elimina 7 nemici con il Percuotisuolo");
			stringValues.Add ("Groundbash12", "Elimina 12 nemici con il Percuotisuolo");
			stringValues.Add ("Groundbash18", "Elimina 18 nemici con il Percuotisuolo");
			stringValues.Add ("Groundbash25", "Elimina 25 nemici con il Percuotisuolo");
			stringValues.Add ("Painstorm7", "Elimina 7 nemici con la Tempesta funesta");
			stringValues.Add ("Painstorm15", "Elimina 15 nemici con la Tempesta funesta");
			stringValues.Add ("Painstorm24", "Elimina 24 nemici con la Tempesta funesta");
			stringValues.Add ("Painstorm34", "Elimina 34 nemici con la Tempesta funesta");
			stringValues.Add ("Painstorm45", "Elimina 45 nemici con la Tempesta funesta");
			stringValues.Add ("Earthquake10", "Elimina 10 nemici con il Terremoto");
			stringValues.Add ("Earthquake21", "Elimina 21 nemici con il Terremoto");
			stringValues.Add ("Earthquake33", "Elimina 33 nemici con il Terremoto");
			stringValues.Add ("Earthquake46", "Elimina 46 nemici con il Terremoto");
			stringValues.Add ("Earthquake60", "Elimina 60 nemici con il Terremoto");
			stringValues.Add ("Fireball5", "Elimina 5 nemici con la Palla di fuoco");
			stringValues.Add ("Fireball11", "Elimina 11 nemici con la Palla di fuoco");
			stringValues.Add ("Fireball18", "Elimina 18 nemici con la Palla di fuoco");
			stringValues.Add ("Fireball26", "Elimina 26 nemici con la Palla di fuoco");
			stringValues.Add ("Fireball35", "Elimina 35 nemici con la Palla di fuoco");
			stringValues.Add ("Frostbolt3", "Elimina 3 nemici con la Saetta glaciale");
			stringValues.Add ("Frostbolt7", "Elimina 7 nemici con la Saetta glaciale");
			stringValues.Add ("Frostbolt12", "Elimina 12 nemici con la Saetta glaciale");
			stringValues.Add ("Frostbolt18", "Elimina 18 nemici con la Saetta glaciale");
			stringValues.Add ("Frostbolt25", "Elimina 25 nemici con la Saetta glaciale");
			stringValues.Add ("Chainlightning5", "Elimina 5 nemici con la Fulmocatena");
			stringValues.Add ("Chainlightning11", "Elimina 11 nemici con la Fulmocatena");
			stringValues.Add ("Chainlightning18", "Elimina 18 nemici con la Fulmocatena");
			stringValues.Add ("Chainlightning26", "Elimina 26 nemici con la Fulmocatena");
			stringValues.Add ("Chainlightning35", "Elimina 35 nemici con la Fulmocatena");
			stringValues.Add ("Flamewave6", "Elimina 6 nemici con la Piromarea");
			stringValues.Add ("Flamewave13", "Elimina 13 nemici con la Piromarea");
			stringValues.Add ("Flamewave21", "Elimina 21 nemici con la Piromarea");
			stringValues.Add ("Flamewave30", "Elimina 30 nemici con la Piromarea");
			stringValues.Add ("Flamewave40", "Elimina 40 nemici con la Piromarea");
			stringValues.Add ("Rainoffire8", "Elimina 8 nemici con la Pioggia di fuoco");
			stringValues.Add ("Rainoffire17", "Elimina 17 nemici con la Pioggia di fuoco");
			stringValues.Add ("Rainoffire27", "Elimina 27 nemici con la Pioggia di fuoco");
			stringValues.Add ("Rainoffire38", "Elimina 38 nemici con la Pioggia di fuoco");
			stringValues.Add ("Rainoffire50", "Elimina 50 nemici con la Pioggia di fuoco");
			stringValues.Add ("Bulletmode5", "Elimina 5 nemici con la Modalità proiettile");
			stringValues.Add ("Bulletmode11", "Elimina 11 nemici con la Modalità proiettile");
			stringValues.Add ("Bulletmode18", "Elimina 18 nemici con la Modalità proiettile");
			stringValues.Add ("Bulletmode26", "Elimina 26 nemici con la Modalità proiettile");
			stringValues.Add ("Bulletmode35", "Elimina 35 nemici con la Modalità proiettile");
			stringValues.Add ("Burstmode5", "Elimina 5 nemici con la Modalità esplosione");
			stringValues.Add ("Burstmode11", "Elimina 11 nemici con la Modalità esplosione");
			stringValues.Add ("Burstmode18", "Elimina 18 nemici con la Modalità esplosione");
			stringValues.Add ("Burstmode26", "Elimina 26 nemici con la Modalità esplosione");
			stringValues.Add ("Burstmode35", "Elimina 35 nemici con la Modalità esplosione");
			stringValues.Add ("Rocketmode4", "Elimina 4 nemici con la Modalità razzo");
			stringValues.Add ("Rocketmode9", "Elimina 9 nemici con la Modalità razzo");
			stringValues.Add ("Rocketmode15", "Elimina 15 nemici con la Modalità razzo");
			stringValues.Add ("Rocketmode22", "Elimina 22 nemici con la Modalità razzo");
			stringValues.Add ("Rocketmode30", "Elimina 30 nemici con la Modalità razzo");
			stringValues.Add ("Minemode3", "Elimina 3 nemici con la Modalità mina");
			stringValues.Add ("Minemode6", "Elimina 6 nemici con la Modalità mina");
			stringValues.Add ("Minemode9", "Elimina 9 nemici con la Modalità mina");
			stringValues.Add ("Minemode12", "Elimina 12 nemici con la Modalità mina");
			stringValues.Add ("Minemode15", "Elimina 15 nemici con la Modalità mina");
			stringValues.Add ("Grenademode10", "Elimina 10 nemici con la Modalità granata");
			stringValues.Add ("Grenademode21", "Elimina 21 nemici con la Modalità granata");
			stringValues.Add ("Grenademode33", "Elimina 33 nemici con la Modalità granata");
			stringValues.Add ("Grenademode46", "Elimina 46 nemici con la Modalità granata");
			stringValues.Add ("Grenademode60", "Elimina 60 nemici con la Modalità granata");

			// The enemy counts match the key suffixes, including the Plants sequence 5, 10, 15,
			// 25, 50.
			stringValues.Add ("Zombies5", "Elimina 5 Zombi");
			stringValues.Add ("Zombies10", "Elimina 10 Zombi");
			stringValues.Add ("Zombies15", "Elimina 15 Zombi");
			stringValues.Add ("Zombies20", "Elimina 20 Zombi");
			stringValues.Add ("Zombies25", "Elimina 25 Zombi");
			stringValues.Add ("Trolls5", "Elimina 5 Troll");
			stringValues.Add ("Trolls10", "Elimina 10 Troll");
			stringValues.Add ("Trolls15", "Elimina 15 Troll");
			stringValues.Add ("Trolls20", "Elimina 20 Troll");
			stringValues.Add ("Trolls25", "Elimina 25 Troll");
			stringValues.Add ("Babydragons5", "Elimina 5 Dragoncini");
			stringValues.Add ("Babydragons10", "Elimina 10 Dragoncini");
			stringValues.Add ("Babydragons15", "Elimina 15 Dragoncini");
			stringValues.Add ("Babydragons20", "Elimina 20 Dragoncini");
			stringValues.Add ("Babydragons25", "Elimina 25 Dragoncini");
			stringValues.Add ("Bears5", "Elimina 5 Orsi");
			stringValues.Add ("Bears10", "Elimina 10 Orsi");
			stringValues.Add ("Bears15", "Elimina 15 Orsi");
			stringValues.Add ("Bears20", "Elimina 20 Orsi");
			stringValues.Add ("Bears25", "Elimina 25 Orsi");
			stringValues.Add ("Plants5", "Elimina 5 Piante");
			stringValues.Add ("Plants10", "Elimina 10 Piante");
			stringValues.Add ("Plants15", "Elimina 15 Piante");
			stringValues.Add ("Plants25", "Elimina 25 Piante");
			stringValues.Add ("Plants50", "Elimina 50 Piante");
			stringValues.Add ("Vomittrolls5", "Elimina 5 Troll vomitabondi");
			stringValues.Add ("Vomittrolls10", "Elimina 10 Troll vomitabondi");
			stringValues.Add ("Vomittrolls15", "Elimina 15 Troll vomitabondi");
			stringValues.Add ("Vomittrolls20", "Elimina 20 Troll vomitabondi");
			stringValues.Add ("Vomittrolls25", "Elimina 25 Troll vomitabondi");
			stringValues.Add ("Mages5", "Elimina 5 Maghi");
			stringValues.Add ("Mages10", "Elimina 10 Maghi");
			stringValues.Add ("Mages15", "Elimina 15 Maghi");
			stringValues.Add ("Mages20", "Elimina 20 Maghi");
			stringValues.Add ("Mages25", "Elimina 25 Maghi");
			// The boss entries add "insieme a" and the name for each per-character key.
			stringValues.Add ("Dragon1", "Elimina il Drago");
			stringValues.Add ("Dragondante1", "Elimina il Drago insieme a Dante");
			stringValues.Add ("Dragonlyle1", "Elimina il Drago insieme a Lyle");
			stringValues.Add ("Dragonwyatt1", "Elimina il Drago insieme a Wyatt");
			stringValues.Add ("Bountyhunter1", "Elimina il Cacciatore di taglie");
			stringValues.Add ("Bountyhunterdante1", "Elimina il Cacciatore di taglie insieme a Dante");
			stringValues.Add ("Bountyhunterlyle1", "Elimina il Cacciatore di taglie insieme a Lyle");
			stringValues.Add ("Bountyhunterwyatt1", "Elimina il Cacciatore di taglie insieme a Wyatt");
			stringValues.Add ("Medusa1", "Elimina la Medusa");
			stringValues.Add ("Medusadante1", "Elimina la Medusa insieme a Dante");
			stringValues.Add ("Medusalyle1", "Elimina la Medusa insieme a Lyle");
			stringValues.Add ("Medusawyatt1", "Elimina la Medusa insieme a Wyatt");

			// The level keys are the same sparse set as in en, and the count in each value matches
			// its key.
			stringValues.Add ("Level1", "Completa un livello");
			stringValues.Add ("Level3", "Completa 3 livelli");
			stringValues.Add ("Level5", "Completa 5 livelli");
			stringValues.Add ("School1", "Completa un livello a scuola");
			stringValues.Add ("Forest1", "Completa un livello nella foresta");
			stringValues.Add ("Hq1", "Completa un livello nella sede principale");
			stringValues.Add ("Roll2", "Supera 2 livelli consecutivi");
			stringValues.Add ("Roll3", "Supera 3 livelli consecutivi");
			stringValues.Add ("Roll4", "Supera 4 livelli consecutivi");
			stringValues.Add ("Dantelevel1", "Supera un livello giocando con Dante");
			stringValues.Add ("Dantelevel2", "Supera 2 livelli giocando con Dante");
			stringValues.Add ("Dantelevel3", "Supera 3 livelli giocando con Dante");
			stringValues.Add ("Lylelevel1", "Supera un livello giocando con Lyle");
			stringValues.Add ("Lylelevel2", "Supera 2 livelli giocando con Lyle");
			stringValues.Add ("Lylelevel3", "Supera 3 livelli giocando con Lyle");
			stringValues.Add ("Wyattlevel1", "Supera un livello giocando con Wyatt");
			stringValues.Add ("Wyattlevel2", "Supera 2 livelli giocando con Wyatt");
			stringValues.Add ("Wyattlevel3", "Supera 3 livelli giocando con Wyatt");
			stringValues.Add ("Potions1", "Acquista una pozione (Negozio)");
			stringValues.Add ("Weapons1", "Acquista un'arma (Negozio)");
			stringValues.Add ("Helmets1", "Attrezza un elmo (Ricompense)");
			stringValues.Add ("Gold200", "Intasca 200 pezzi d'oro");
			stringValues.Add ("Gold1000", "Intasca 1000 pezzi d'oro");
			stringValues.Add ("Gold4000", "Intasca 4000 pezzi d'oro");

			// This block's tt/tb pairs are in the same non-numeric order as en and fr. Here the
			// unknown pair is added last.
			stringValues.Add ("tt23", "Portento");
			stringValues.Add ("tb23", "Alieno");
			stringValues.Add ("tt27", "Piro");
			stringValues.Add ("tb27", "Asmatico");
			stringValues.Add ("tt19", "Flagello");
			stringValues.Add ("tb19", "Pipistrello");
			stringValues.Add ("tt04", "Carica");
			stringValues.Add ("tb04", "Battaglia");
			// This value ends with a space, and a lookup returns that space as part of the string.
			stringValues.Add ("tt31", "Il Conquistatore di ");
			stringValues.Add ("tb31", "Tutti i Mondi");
			stringValues.Add ("tt29", "Trucida");
			stringValues.Add ("tb29", "Draghi");
			stringValues.Add ("tt12", "Figlio di");
			stringValues.Add ("tb12", "un Drago");
			// Several tt keys in this block map to an empty string. Add accepts this, the key
			// counts as present, and a lookup returns the empty string instead of throwing.
			stringValues.Add ("tt13", "");
			stringValues.Add ("tb13", "Tossicofilo");
			stringValues.Add ("tt03", "");
			stringValues.Add ("tb03", "Fuoriclasse");
			stringValues.Add ("tt14", "");
			stringValues.Add ("tb14", "Piegaferro");
			stringValues.Add ("tt16", "Mascella");
			stringValues.Add ("tb16", "d'acciaio");
			stringValues.Add ("tt30", "L'ultimo");
			stringValues.Add ("tb30", "Samurai");
			stringValues.Add ("tt06", "Comandante");
			stringValues.Add ("tb06", "dei Fuoriusciti");
			stringValues.Add ("tt25", "Imperatore");
			stringValues.Add ("tb25", "dei Fuoriusciti");
			stringValues.Add ("tt05", "");
			stringValues.Add ("tb05", "Cacciabombarmostro");
			stringValues.Add ("tt02", "L'incubo");
			stringValues.Add ("tb02", "dei Fuoriusciti");
			stringValues.Add ("tt21", "Uomo dalla");
			stringValues.Add ("tb21", "Maschera di Ferro");
			stringValues.Add ("tt26", "Mago");
			stringValues.Add ("tb26", "Possente");
			stringValues.Add ("tt24", "");
			stringValues.Add ("tb24", "Cacciamostri");
			stringValues.Add ("tt15", "Maestro");
			stringValues.Add ("tb15", "Ninja");
			stringValues.Add ("tt18", "Barone");
			stringValues.Add ("tb18", "Rosso");
			stringValues.Add ("tt11", "Bullo di");
			stringValues.Add ("tb11", "Strada");
			stringValues.Add ("tt22", "");
			stringValues.Add ("tb22", "Solcaonde");
			stringValues.Add ("tt08", "Figlio del");
			stringValues.Add ("tb08", "Walhalla");
			stringValues.Add ("tt17", "Space");
			stringValues.Add ("tb17", "Marine");
			stringValues.Add ("tt28", "");
			stringValues.Add ("tb28", "Punkappunta");
			stringValues.Add ("tt10", "Spirito del");
			stringValues.Add ("tb10", "Vento");
			stringValues.Add ("tt09", "Il");
			stringValues.Add ("tb09", "Legionario");
			stringValues.Add ("tt01", "Il");
			stringValues.Add ("tb01", "Novellino");
			stringValues.Add ("tt07", "Sparatore");
			stringValues.Add ("tb07", "Scelto");
			stringValues.Add ("tt20", "");
			stringValues.Add ("tb20", "Falciatroll");
			stringValues.Add ("ttunknown", "Titolo");
			stringValues.Add ("tbunknown", "Sconosciuto");

			stringValues.Add ("resetLabel", "Vuoi ANNULLARE il tuo avanzamento nel gioco e RICOMINCIARE? La procedura è irreversibile.");

			// Here {0} appears once, together with {1}. string.Format ignores arguments that no
			// placeholder uses, so the same two arguments used for the en template still format
			// this one.
			stringValues.Add ("itemInUse", "Questo accessorio è in dotazione a {0}. Vuoi toglierglielo e aggiungerlo alle dotazioni di {1}?");
			
			// The dw values are translated here. "dw02" holds the same word as "tb20", and
			// duplicate values are allowed.
			stringValues.Add ("dw01", "Guastatore");
			stringValues.Add ("dw02", "Falciatroll");
			stringValues.Add ("dw03", "Squarciaorsi");
			stringValues.Add ("dw04", "Lingua di Drago");
			
			stringValues.Add ("ww01", "Rayburner A3");
			stringValues.Add ("ww02", "Blastaton 2.0");
			stringValues.Add ("ww03", "Broadzooka GTX");
			stringValues.Add ("ww04", "Electroblaster V2");
			
			// The lw names are translated, with accented letters stored directly.
			stringValues.Add ("lw01", "Bastone Glaciale");
			stringValues.Add ("lw02", "Luna Tossica");
			stringValues.Add ("lw03", "Bambù Cristallino");
			stringValues.Add ("lw04", "Coda di Fenice");
			
			stringValues.Add ("hPotion", "Pozione Curativa");
			stringValues.Add ("hPotionDesc", "Cura tutti i personaggi");

			// Some descriptions here are much longer than their en counterparts. This class passes
			// them on whole, whatever their length.
			stringValues.Add ("strikeDesc", "Fai roteare la tua potentissima arma davanti al muso dei fuoriusciti che hanno l'ardire di starti troppo appiccicati.");
			stringValues.Add ("strikeTitle", "Battiduro");
			stringValues.Add ("groundBashDesc", "Colpisci il terreno con tutta la tua forza e guarda come i fuoriusciti vengono spazzati via.");
			stringValues.Add ("groundBashTitle", "Percuotisuolo");
			stringValues.Add ("chargeDesc", "Caricaaa! Lanciati a pugno teso e colpisci i fuoriusciti in pieno muso, oppure battitela e trovati un nascondiglio sicuro.");
			stringValues.Add ("chargeTitle", "Carica");
			stringValues.Add ("painStormDesc", "Inizia a ruotare la testa (e la tua arma) a 360 gradi, deflettendo i proiettili e annientando i fuoriusciti accanto a te.");
			stringValues.Add ("painStormTitle", "Tempesta Funesta");
			stringValues.Add ("earthquakeDesc", "Se schiantata a terra, la tua arma è in grado di provocare un terremoto. Già. Un terremoto. Proprio con la tua arma.");
			stringValues.Add ("earthquakeTitle", "Terremoto");

			stringValues.Add ("bulletModeDesc", "Adotta la modalità proiettile per la tua arma per falciare quei maledetti mostri.");
			stringValues.Add ("bulletModeTitle", "Modalità Proiettile");
			stringValues.Add ("burstModeDesc", "In modalità esplosiva l'arma spara 8 proiettili insieme, colpendo i fuoriusciti davanti alla tua postazione.");
			stringValues.Add ("burstModeTitle", "Modalità Esplosiva");
			stringValues.Add ("rocketModeDesc", "Spara un razzo che, manco a dirlo, esplode a contatto con l'obiettivo, provocando conseguenze devastanti sui fuoriusciti.");
			stringValues.Add ("rocketModeTitle", "Modalità Razzo");
			stringValues.Add ("mineModeDesc", "Lancia 5 mine davanti alla tua postazione. Ognuna esplode dopo 15 secondi, oppure finché un mostro la calpesta.");
			stringValues.Add ("mineModeTitle", "Modalità Mina");
			stringValues.Add ("grenadeModeDesc", "Utilizza questa modalità per lanciare una potente granata e rispedire i fuoriusciti al mittente.");
			stringValues.Add ("grenadeModeTitle", "Modalità Granata");
			
			stringValues.Add ("fireballDesc", "La Palla di fuoco è in grado di eliminare qualunque nemico. Certo, non dovrai far caso al tanfo di mostro carbonizzato!");
			stringValues.Add ("fireballTitle", "Palla di Fuoco");

			stringValues.Add ("frostboltDesc", "Una volta colpito da una Saetta glaciale ogni mostro si... raffredderà all'istante.");
			stringValues.Add ("frostboltTitle", "Saetta Glaciale");

			stringValues.Add ("chainLightningDesc", "Fino a 4 fuoriusciti resteranno insieme per sempre, in un'unione... fulminante!");
			stringValues.Add ("chainLightningTitle", "Fulmocatena");

			// The escaped quotes around a word inside the value follow the same escaping rule as
			// in the es block.
			stringValues.Add ("flameWaveDesc", "Lancia un'ondata di fuoco e fa un bel rogo di nemici! Per fortuna si tratta di fiamme magiche che \"attizzano\" solo i fuoriusciti.");
			stringValues.Add ("flameWaveTitle", "Piromarea");

			stringValues.Add ("rainOfFireDesc", "Chiama a raccolta 20 meteoriti, che ti cadranno tutt'intorno, rispedendo i mostri al mittente!");
			stringValues.Add ("rainOfFireTitle", "Pioggia di fuoco");

			// The credit labels are translated under the same short keys.
			stringValues.Add("cdb", "Sviluppato da");
			stringValues.Add("cgd", "Progettazione Gioco");
			stringValues.Add("cp", "Programmazione");
			stringValues.Add("cmaa", "Modellazione e Animazione 3D");
			stringValues.Add("ctai", "Texture e Interfaccia");
			stringValues.Add("ccnla", "Lumora Media America Latina");
			stringValues.Add("cdmd", "Direttore Media Digitali");
			stringValues.Add("cdmm", "Responsabile Media Digitali");
			stringValues.Add("cdms", "Tecnico Media Digitali");
			stringValues.Add("cgmc", "Coordinamento Giochi e Mobilità");
			stringValues.Add("csd", "Suono");
		}

		// The block for "rs" stores Cyrillic text, including the level abbreviation under "lv".
		// Only "ar" triggers the patched path, so these values reach labels unchanged and the
		// label's current font is kept.
		if (language == "rs") {
			// Even the abbreviation under "lv" is in Cyrillic here, so any label using this key
			// needs a font with those glyphs. This class swaps fonts only when the language is
			// "ar".
			stringValues.Add ("lv", "Ур.");
			stringValues.Add ("equip", "Снарядить");
			stringValues.Add ("equipped", "Снаряжено");
			stringValues.Add ("unequip", "Убрать");
			stringValues.Add ("locked", "Заблокировано");
			stringValues.Add ("yes", "Да");
			stringValues.Add ("no", "Нет");
			stringValues.Add ("maxLevel", "Макс уровень");

			// In this block the character names are written in Cyrillic. The keys stay "dante",
			// "wyatt" and "lyle".
			stringValues.Add ("dante", "Данте");
			stringValues.Add ("wyatt", "Уайатт");
			stringValues.Add ("lyle", "Лайл");

			stringValues.Add ("noMoreMissions", "Скоро — новые миссии");

			// The mission texts here abbreviate the enemy word. The count from the key suffix
			// stays in the text.
			stringValues.Add ("Dante10", "Убей 10 враг., играя за Данте");
			stringValues.Add ("Dante15", "Убей 15 враг., играя за Данте");
			stringValues.Add ("Dante25", "Убей 25 враг., играя за Данте");
			stringValues.Add ("Dante50", "Убей 50 враг., играя за Данте");
			stringValues.Add ("Dante100", "Убей 100 враг., играя за Данте");
			stringValues.Add ("Lyle10", "Убей 10 враг., играя за Лайл");
			stringValues.Add ("Lyle15", "Убей 15 враг., играя за Лайл");
			stringValues.Add ("Lyle25", "Убей 25 враг., играя за Лайл");
			stringValues.Add ("Lyle50", "Убей 50 враг., играя за Лайл");
			stringValues.Add ("Lyle100", "Убей 100 враг., играя за Лайл");
			stringValues.Add ("Wyatt10", "Убей 10 враг., играя за Уайатту");
			stringValues.Add ("Wyatt15", "Убей 15 враг., играя за Уайатту");
			stringValues.Add ("Wyatt25", "Убей 25 враг., играя за Уайатту");
			stringValues.Add ("Wyatt50", "Убей 50 враг., играя за Уайатту");
			stringValues.Add ("Wyatt100", "Убей 100 враг., играя за Уайатту");

			// The skill missions here use lower-case skill names inside the text. The key suffix
			// still matches the count, e.g. "Strike11" shows 11.
			stringValues.Add ("Strike5", "Убей 5 враг. с помощью удара");
			stringValues.Add ("Strike11", "Убей 11 враг. с помощью удара");
			stringValues.Add ("Strike18", "Убей 18 враг. с помощью удара");
			stringValues.Add ("Strike26", "Убей 26 враг. с помощью удара");
			stringValues.Add ("Strike35", "Убей 35 враг. с помощью удара");
			stringValues.Add ("Groundbash3", "Убей 3 враг. с помощью сейсмического удара");
			stringValues.Add ("Groundbash7", "Убей 7 враг. с помощью сейсмического удара");
			stringValues.Add ("Groundbash12", "Убей 12 враг. с помощью сейсмического удара");
			stringValues.Add ("Groundbash18", "Убей 18 враг. с помощью сейсмического удара");
			stringValues.Add ("Groundbash25", "Убей 25 враг. с помощью сейсмического удара");
			stringValues.Add ("Painstorm7", "Убей 7 враг. с помощью яростного вихря");
			stringValues.Add ("Painstorm15", "Убей 15 враг. с помощью яростного вихря");
			stringValues.Add ("Painstorm24", "Убей 24 враг. с помощью яростного вихря");
			stringValues.Add ("Painstorm34", "Убей 34 враг. с помощью яростного вихря");
			stringValues.Add ("Painstorm45", "Убей 45 враг. с помощью яростного вихря");
			stringValues.Add ("Earthquake10", "Убей 10 враг. с помощью землетрясения");
			stringValues.Add ("Earthquake21", "Убей 21 враг. с помощью землетрясения");
			stringValues.Add ("Earthquake33", "Убей 33 враг. с помощью землетрясения");
			stringValues.Add ("Earthquake46", "Убей 46 враг. с помощью землетрясения");
			stringValues.Add ("Earthquake60", "Убей 60 враг. с помощью землетрясения");
			stringValues.Add ("Fireball5", "Убей 5 враг. с помощью огненного снаряда");
			stringValues.Add ("Fireball11", "Убей 11 враг. с помощью огненного снаряда");
			stringValues.Add ("Fireball18", "Убей 18 враг. с помощью огненного снаряда");
			stringValues.Add ("Fireball26", "Убей 26 враг. с помощью огненного снаряда");
			stringValues.Add ("Fireball35", "Убей 35 враг. с помощью огненного снаряда");
			stringValues.Add ("Frostbolt3", "Убей 3 враг. с помощью ледяной стрелы");
			stringValues.Add ("Frostbolt7", "Убей 7 враг. с помощью ледяной стрелы");
			stringValues.Add ("Frostbolt12", "Убей 12 враг. с помощью ледяной стрелы");
			stringValues.Add ("Frostbolt18", "Убей 18 враг. с помощью ледяной стрелы");
			stringValues.Add ("Frostbolt25", "Убей 25 враг. с помощью ледяной стрелы");
			stringValues.Add ("Chainlightning5", "Убей 5 враг. с помощью молнии");
			stringValues.Add ("Chainlightning11", "Убей 11 враг. с помощью молнии");
			stringValues.Add ("Chainlightning18", "Убей 18 враг. с помощью молнии");
			stringValues.Add ("Chainlightning26", "Убей 26 враг. с помощью молнии");
			stringValues.Add ("Chainlightning35", "Убей 35 враг. с помощью молнии");
			stringValues.Add ("Flamewave6", "Убей 6 враг. с помощью огневой волны");
			stringValues.Add ("Flamewave13", "Убей 13 враг. с помощью огневой волны");
			stringValues.Add ("Flamewave21", "Убей 21 враг. с помощью огневой волны");
			stringValues.Add ("Flamewave30", "Убей 30 враг. с помощью огневой волны");
			stringValues.Add ("Flamewave40", "Убей 40 враг. с помощью огневой волны");
			stringValues.Add ("Rainoffire8", "Убей 8 враг. с помощью огненного града");
			stringValues.Add ("Rainoffire17", "Убей 17 враг. с помощью огненного града");
			stringValues.Add ("Rainoffire27", "Убей 27 враг. с помощью огненного града");
			stringValues.Add ("Rainoffire38", "Убей 38 враг. с помощью огненного града");
			stringValues.Add ("Rainoffire50", "Убей 50 враг. с помощью огненного града");
			stringValues.Add ("Bulletmode5", "Убей 5 враг. в пулевом режиме");
			stringValues.Add ("Bulletmode11", "Убей 11 враг. в пулевом режиме");
			stringValues.Add ("Bulletmode18", "Убей 18 враг. в пулевом режиме");
			stringValues.Add ("Bulletmode26", "Убей 26 враг. в пулевом режиме");
			stringValues.Add ("Bulletmode35", "Убей 35 враг. в пулевом режиме");
			stringValues.Add ("Burstmode5", "Убей 5 враг. в разрывном режиме");
			stringValues.Add ("Burstmode11", "Убей 11 враг. в разрывном режиме");
			stringValues.Add ("Burstmode18", "Убей 18 враг. в разрывном режиме");
			stringValues.Add ("Burstmode26", "Убей 26 враг. в разрывном режиме");
			stringValues.Add ("Burstmode35", "Убей 35 враг. в разрывном режиме");
			stringValues.Add ("Rocketmode4", "Убей 4 враг. в ракетном режиме");
			stringValues.Add ("Rocketmode9", "Убей 9 враг. в ракетном режиме");
			stringValues.Add ("Rocketmode15", "Убей 15 враг. в ракетном режиме");
			stringValues.Add ("Rocketmode22", "Убей 22 враг. в ракетном режиме");
			stringValues.Add ("Rocketmode30", "Убей 30 враг. в ракетном режиме");
			stringValues.Add ("Minemode3", "Убей 3 враг. в режиме мин");
			stringValues.Add ("Minemode6", "Убей 6 враг. в режиме мин");
			stringValues.Add ("Minemode9", "Убей 9 враг. в режиме мин");
			stringValues.Add ("Minemode12", "Убей 12 враг. в режиме мин");
			stringValues.Add ("Minemode15", "Убей 15 враг. в режиме мин");
			stringValues.Add ("Grenademode10", "Убей 10 враг. в режиме гранат");
			stringValues.Add ("Grenademode21", "Убей 21 враг. в режиме гранат");
			stringValues.Add ("Grenademode33", "Убей 33 враг. в режиме гранат");
			stringValues.Add ("Grenademode46", "Убей 46 враг. в режиме гранат");
			stringValues.Add ("Grenademode60", "Убей 60 враг. в режиме гранат");

			// In these values the count comes after the noun, "... в количестве 5", while the key
			// still ends in the count, as in "Zombies5".
			stringValues.Add ("Zombies5", "Убей зомби в количестве 5");
			stringValues.Add ("Zombies10", "Убей зомби в количестве 10");
			stringValues.Add ("Zombies15", "Убей зомби в количестве 15");
			stringValues.Add ("Zombies20", "Убей зомби в количестве 20");
			stringValues.Add ("Zombies25", "Убей зомби в количестве 25");
			stringValues.Add ("Trolls5", "Убей троллей в количестве 5");
			stringValues.Add ("Trolls10", "Убей троллей в количестве 10");
			stringValues.Add ("Trolls15", "Убей троллей в количестве 15");
			stringValues.Add ("Trolls20", "Убей троллей в количестве 20");
			stringValues.Add ("Trolls25", "Убей троллей в количестве 25");
			stringValues.Add ("Babydragons5", "Убей детенышей дракона в количестве 5");
			stringValues.Add ("Babydragons10", "Убей детенышей дракона в количестве 10");
			stringValues.Add ("Babydragons15", "Убей детенышей дракона в количестве 15");
			stringValues.Add ("Babydragons20", "Убей детенышей дракона в количестве 20");
			stringValues.Add ("Babydragons25", "Убей детенышей дракона в количестве 25");
			stringValues.Add ("Bears5", "Убей медведей в количестве 5");
			stringValues.Add ("Bears10", "Убей медведей в количестве 10");
			stringValues.Add ("Bears15", "Убей медведей в количестве 15");
			stringValues.Add ("Bears20", "Убей медведей в количестве 20");
			stringValues.Add ("Bears25", "Убей медведей в количестве 25");
			stringValues.Add ("Plants5", "Убей растений в количестве 5");
			stringValues.Add ("Plants10", "Убей растений в количестве 10");
			stringValues.Add ("Plants15", "Убей растений в количестве 15");
			stringValues.Add ("Plants25", "Убей растений в количестве 25");
			stringValues.Add ("Plants50", "Убей растений в количестве 50");
			stringValues.Add ("Vomittrolls5", "Убей тошнотроллей в количестве 5");
			stringValues.Add ("Vomittrolls10", "Убей тошнотроллей в количестве 10");
			stringValues.Add ("Vomittrolls15", "Убей тошнотроллей в количестве 15");
			stringValues.Add ("Vomittrolls20", "Убей тошнотроллей в количестве 20");
			stringValues.Add ("Vomittrolls25", "Убей тошнотроллей в количестве 25");
			stringValues.Add ("Mages5", "Убей чародеев в количестве 5");
			stringValues.Add ("Mages10", "Убей чародеев в количестве 10");
			stringValues.Add ("Mages15", "Убей чародеев в количестве 15");
			stringValues.Add ("Mages20", "Убей чародеев в количестве 20");
			stringValues.Add ("Mages25", "Убей чародеев в количестве 25");
			// The boss entries keep the four-key layout. Each per-character key names the
			// character in Cyrillic.
			stringValues.Add ("Dragon1", "Убей дракона");
			stringValues.Add ("Dragondante1", "Убей дракона, играя за Данте");
			stringValues.Add ("Dragonlyle1", "Убей дракона, играя за Лайл");
			stringValues.Add ("Dragonwyatt1", "Убей дракона, играя за Уайатту");
			stringValues.Add ("Bountyhunter1", "Убей охотника за головами");
			stringValues.Add ("Bountyhunterdante1", "Убей охотника за головами, играя за Данте");
			stringValues.Add ("Bountyhunterlyle1", "Убей охотника за головами, играя за Лайл");
			stringValues.Add ("Bountyhunterwyatt1", "Убей охотника за головами, играя за Уайатту");
			stringValues.Add ("Medusa1", "Убей медузу");
			stringValues.Add ("Medusadante1", "Убей медузу, играя за Данте");
			stringValues.Add ("Medusalyle1", "Убей медузу, играя за Лайл");
			stringValues.Add ("Medusawyatt1", "Убей медузу, играя за Уайатту");

			// The level keys are the same set as in en. "Level1" has no number in its text, while
			// the count keys that follow do.
			stringValues.Add ("Level1", "Пройди уровень");
			stringValues.Add ("Level3", "Пройди уровни в количестве 3");
			stringValues.Add ("Level5", "Пройди уровни в количестве 5");
			stringValues.Add ("School1", "Пройди уровень в школе");
			stringValues.Add ("Forest1", "Пройди уровень в лесу");
			stringValues.Add ("Hq1", "Пройди уровень в штабе");
			stringValues.Add ("Roll2", "Пройди уровни главы в количестве 2");
			stringValues.Add ("Roll3", "Пройди уровни главы в количестве 3");
			stringValues.Add ("Roll4", "Пройди уровни главы в количестве 4");
			stringValues.Add ("Dantelevel1", "Пройди уровень, играя за Данте");
			stringValues.Add ("Dantelevel2", "Пройди 2 уровень, играя за Данте");
			stringValues.Add ("Dantelevel3", "Пройди 3 уровень, играя за Данте");
			stringValues.Add ("Lylelevel1", "Пройди уровень, играя за Лайл");
			stringValues.Add ("Lylelevel2", "Пройди 2 уровень, играя за Лайл");
			stringValues.Add ("Lylelevel3", "Пройди 3 уровень, играя за Лайл");
			stringValues.Add ("Wyattlevel1", "Пройди уровень, играя за Уайатту");
			stringValues.Add ("Wyattlevel2", "Пройди 2 уровень, играя за Уайатт");
			stringValues.Add ("Wyattlevel3", "Пройди 3 уровень, играя за Уайатт");
			stringValues.Add ("Potions1", "Купи эликсир (магазин)");
			stringValues.Add ("Weapons1", "Купи оружие (магазин)");
			stringValues.Add ("Helmets1", "Снаряди шлем (награды)");
			stringValues.Add ("Gold200", "Заработай золото в количестве 200");
			stringValues.Add ("Gold1000", "Заработай золото в количестве 1000");
			stringValues.Add ("Gold4000", "Заработай золото в количестве 4000");

			stringValues.Add ("tt23", "Инопланетный");
			stringValues.Add ("tb23", "светоч");
			// Several tt keys in this block are empty strings. As with the it block, lookups for
			// them succeed and return empty text.
			stringValues.Add ("tt27", "");
			stringValues.Add ("tb27", "Пироман");
			stringValues.Add ("tt19", "Грозный");
			stringValues.Add ("tb19", "воин");
			stringValues.Add ("tt04", "Отчаянный");
			stringValues.Add ("tb04", "боец");
			stringValues.Add ("tt31", "Покоритель");
			stringValues.Add ("tb31", "всех миров");
			stringValues.Add ("tt29", "Истребитель");
			stringValues.Add ("tb29", "драконов");
			stringValues.Add ("tt12", "Наследник");
			stringValues.Add ("tb12", "драконов");
			stringValues.Add ("tt13", "Газовая");
			stringValues.Add ("tb13", "атака");
			stringValues.Add ("tt03", "Меткий");
			stringValues.Add ("tb03", "стрелок");
			stringValues.Add ("tt14", "Железная");
			stringValues.Add ("tb14", "хватка");
			stringValues.Add ("tt16", "Стальная");
			stringValues.Add ("tb16", "челюсть");
			stringValues.Add ("tt30", "Последний");
			stringValues.Add ("tb30", "самурай");
			stringValues.Add ("tt06", "");
			stringValues.Add ("tb06", "Командир");
			stringValues.Add ("tt25", "");
			stringValues.Add ("tb25", "Император");
			stringValues.Add ("tt05", "");
			stringValues.Add ("tb05", "Борец");
			stringValues.Add ("tt02", "Ночной");
			stringValues.Add ("tb02", "кошмар");
			stringValues.Add ("tt21", "Человек в");
			stringValues.Add ("tb21", "железной маске");
			stringValues.Add ("tt26", "Сильный");
			stringValues.Add ("tb26", "маг");
			stringValues.Add ("tt24", "Охотник на");
			stringValues.Add ("tb24", "монстров");
			stringValues.Add ("tt15", "Искусный");
			stringValues.Add ("tb15", "ниндзя");
			stringValues.Add ("tt18", "Красный");
			stringValues.Add ("tb18", "барон");
			stringValues.Add ("tt11", "Воин");
			stringValues.Add ("tb11", "дороги");
			stringValues.Add ("tt22", "Повелитель");
			stringValues.Add ("tb22", "морей");
			stringValues.Add ("tt08", "Сын");
			stringValues.Add ("tb08", "Валгаллы");
			stringValues.Add ("tt17", "Звездный");
			stringValues.Add ("tb17", "солдат");
			stringValues.Add ("tt28", "");
			stringValues.Add ("tb28", "Колючка");
			stringValues.Add ("tt10", "Дух");
			stringValues.Add ("tb10", "ветра");
			stringValues.Add ("tt09", "");
			stringValues.Add ("tb09", "Легионер");
			stringValues.Add ("tt01", "");
			stringValues.Add ("tb01", "Новичок");
			stringValues.Add ("tt07", "Виртуозный");
			stringValues.Add ("tb07", "стрелок");
			stringValues.Add ("tt20", "Гроза");
			stringValues.Add ("tb20", "троллей");
						// The unknown pair closes the title list in this block. Its placement
						// after the numbered pairs has no effect on lookups.
						stringValues.Add ("ttunknown", "Неизвестное");
						stringValues.Add ("tbunknown", "звание");

			stringValues.Add ("resetLabel", "Точно хочешь УДАЛИТЬ пройденную игру и ПЕРЕЗАПУСТИТЬ ее заново? Это действие необратимо.");

			// This template uses {0} twice and {1} once, so the same two arguments as for the en
			// template fill it.
			stringValues.Add ("itemInUse", "Этот предмет сейчас у {0}. Забрать его у {0} и вручить {1}?");
			
			stringValues.Add ("dw01", "Хлопушка");
			stringValues.Add ("dw02", "Гроза троллей");
			stringValues.Add ("dw03", "Медвежья кровь");
			stringValues.Add ("dw04", "Язык дракона");
			
			// The ww values are rendered in Cyrillic here, with the Latin marks "А3", "2.0", "GTX"
			// and "V2" kept in the text.
			stringValues.Add ("ww01", "Огнелуч А3");
			stringValues.Add ("ww02", "Бластатрон 2.0");
			stringValues.Add ("ww03", "Бумзука GTX");
			stringValues.Add ("ww04", "Электробластер V2");
			
			stringValues.Add ("lw01", "Ледяной посох");
			stringValues.Add ("lw02", "Ядовитая луна");
			stringValues.Add ("lw03", "Хрустальная трость");
			stringValues.Add ("lw04", "Хвост феникса");
			
			// The potion entries are translated, using the shared keys "hPotion" and
			// "hPotionDesc".
			stringValues.Add ("hPotion", "Эликсир здоровья");
			stringValues.Add ("hPotionDesc", "Лечит всех персонажей");

			// The skill descriptions here are translated freely, and their lengths differ from en.
			// Nothing in this class depends on their length.
			stringValues.Add ("strikeDesc", "Бей своим мощным оружием врагов, осмелившихся подойти слишком близко.");
			stringValues.Add ("strikeTitle", "Удар");
			stringValues.Add ("groundBashDesc", "Ударь в землю изо всех сил, и враги разлетятся в стороны.");
			stringValues.Add ("groundBashTitle", "Сейсмический удар");
			stringValues.Add ("chargeDesc", "Только вперррееед! Помчись на врага и ударь его или убеги в безопасное место.");
			stringValues.Add ("chargeTitle", "Рывок");
			stringValues.Add ("painStormDesc", "Закружись вместе с оружием, отражая снаряды и поражая врагов.");
			stringValues.Add ("painStormTitle", "Яростный вихрь");
			stringValues.Add ("earthquakeDesc", "Ударь оружием в землю и вызови землетрясение. Настоящее землетрясение! Своим оружием!");
			stringValues.Add ("earthquakeTitle", "Землетрясение");

			stringValues.Add ("bulletModeDesc", "Переведи оружие в режим стрельбы пулями и пускай их во врагов.");
			stringValues.Add ("bulletModeTitle", "Пулевой режим");
			stringValues.Add ("burstModeDesc", "При разрывном режиме оружие выпускает по 8 пуль за один выстрел, поражая нескольких врагов перед тобой.");
			stringValues.Add ("burstModeTitle", "Разрывной режим");
			stringValues.Add ("rocketModeDesc", "Запусти ракету, которая, конечно же, взорвется при столкновении и поразит врагов на большом расстоянии.");
			stringValues.Add ("rocketModeTitle", "Ракетный режим");
			stringValues.Add ("mineModeDesc", "Установи впереди себя 5 мин, каждая из которых взорвется через 15 секунд после того, как враг на нее наступит.");
			stringValues.Add ("mineModeTitle", "Режим мин");
			stringValues.Add ("grenadeModeDesc", "В этом режиме ты сможешь бросать мощные гранаты, способные избавиться от врагов навсегда.");
			stringValues.Add ("grenadeModeTitle", "Режим гранат");
			
			stringValues.Add ("fireballDesc", "Огненный снаряд способен уничтожить любого врага. Правда, придется потерпеть запах жареного.");
			stringValues.Add ("fireballTitle", "Огненный снаряд");

			stringValues.Add ("frostboltDesc", "Ледяная стрела сможет охладить пыл любого врага.");
			stringValues.Add ("frostboltTitle", "Ледяная стрела");

			stringValues.Add ("chainLightningDesc", "С помощью молнии ты навсегда устранишь до четырех врагов!");
			stringValues.Add ("chainLightningTitle", "Молния");

			stringValues.Add ("flameWaveDesc", "Пусти волну пламени, сжигающего всех врагов вокруг. К счастью, волшебный огонь поражает только врагов.");
			stringValues.Add ("flameWaveTitle", "Огневая волна");

			stringValues.Add ("rainOfFireDesc", "Вызови падение двадцати метеоритов, уничтожающих врагов вокруг тебя.");
			stringValues.Add ("rainOfFireTitle", "Огненный град");

			// The credit labels are in Cyrillic except where a name is kept in Latin script.
			stringValues.Add("cdb", "Разработано");
			stringValues.Add("cgd", "Дизайн игры");
			stringValues.Add("cp", "Программирование");
			stringValues.Add("cmaa", "Трехмерное моделирование и анимация");
			stringValues.Add("ctai", "Текстуры и интерфейсы");
			stringValues.Add("ccnla", "Lumora Media (Латинская Америка)");
			stringValues.Add("cdmd", "Директор по цифровым медиа");
			stringValues.Add("cdmm", "Менеджер по цифровым медиа");
			stringValues.Add("cdms", "Специалист по цифровым медиа");
			stringValues.Add("cgmc", "Координатор игр и мобильных платформ");
			stringValues.Add("csd", "Звукорежиссура");
		}

		// The Turkish block for the code "tk". It gets no special handling beyond the plain text
		// path.
		if (language == "tk") {
			stringValues.Add ("lv", "Lv.");
			// The equip words are multi-word values here ("Yanına Al"). A value may hold spaces.
			stringValues.Add ("equip", "Yanına Al");
			stringValues.Add ("equipped", "Alındı");
			stringValues.Add ("unequip", "Bırak");
			stringValues.Add ("locked", "Kilitli");
			stringValues.Add ("yes", "Evet");
			stringValues.Add ("no", "Hayır");
			stringValues.Add ("maxLevel", "Maks. Seviye");

			stringValues.Add ("dante", "Dante");
			stringValues.Add ("wyatt", "Wyatt");
			stringValues.Add ("lyle", "Lyle");

			stringValues.Add ("noMoreMissions", "Yeni görevler yakında karşınızda");

			// Apostrophes inside the values, as in "Dante'yle", need no escaping in a
			// double-quoted C# string.
			stringValues.Add ("Dante10", "Dante'yle oynarken 10 düşman öldür");
			stringValues.Add ("Dante15", "Dante'yle oynarken 15 düşman öldür");
			stringValues.Add ("Dante25", "Dante'yle oynarken 25 düşman öldür");
			stringValues.Add ("Dante50", "Dante'yle oynarken 50 düşman öldür");
			stringValues.Add ("Dante100", "Dante'yle oynarken 100 düşman öldür");
			stringValues.Add ("Lyle10", "Lyle'yle oynarken 10 düşman öldür");
			stringValues.Add ("Lyle15", "Lyle'yle oynarken 15 düşman öldür");
			stringValues.Add ("Lyle25", "Lyle'yle oynarken 25 düşman öldür");
			stringValues.Add ("Lyle50", "Lyle'yle oynarken 50 düşman öldür");
			stringValues.Add ("Lyle100", "Lyle'yle oynarken 100 düşman öldür");
			stringValues.Add ("Wyatt10", "Wyatt'yle oynarken 10 düşman öldür");
			stringValues.Add ("Wyatt15", "Wyatt'yle oynarken 15 düşman öldür");
			stringValues.Add ("Wyatt25", "Wyatt'yle oynarken 25 düşman öldür");
			stringValues.Add ("Wyatt50", "Wyatt'yle oynarken 50 düşman öldür");
			stringValues.Add ("Wyatt100", "Wyatt'yle oynarken 100 düşman öldür");

			// The skill missions put the skill name first, but the key suffix still matches the
			// count, as in "Strike5".
			stringValues.Add ("Strike5", "Darbe'yi kullanarak 5 düşman öldür");
			stringValues.Add ("Strike11", "Darbe'yi kullanarak 11 düşman öldür");
			stringValues.Add ("Strike18", "Darbe'yi kullanarak 18 düşman öldür");
			stringValues.Add ("Strike26", "Darbe'yi kullanarak 26 düşman öldür");
			stringValues.Add ("Strike35", "Darbe'yi kullanarak 35 düşman öldür");
			stringValues.Add ("Groundbash3", "Zemin Darbesi'ni kullanarak 3 düşman öldür");
			stringValues.Add ("Groundbash7", "Zemin Darbesi'ni kullanarak 7 düşman öldür");
			stringValues.Add ("Groundbash12", "Zemin Darbesi'ni kullanarak 12 düşman öldür");
			stringValues.Add ("Groundbash18", "Zemin Darbesi'ni kullanarak 18 düşman öldür");
			stringValues.Add ("Groundbash25", "Zemin Darbesi'ni kullanarak 25 düşman öldür");
			// These five values end with a space after the final word, and the stored and returned
			// strings include it.
			stringValues.Add ("Painstorm7", "Acı Fırtınası'nı kullanarak 7 düşman öldür ");
			stringValues.Add ("Painstorm15", "Acı Fırtınası'nı kullanarak 15 düşman öldür ");
			stringValues.Add ("Painstorm24", "Acı Fırtınası'nı kullanarak 24 düşman öldür ");
			stringValues.Add ("Painstorm34", "Acı Fırtınası'nı kullanarak 34 düşman öldür ");
			stringValues.Add ("Painstorm45", "Acı Fırtınası'nı kullanarak 45 düşman öldür ");
			stringValues.Add ("Earthquake10", "Deprem'i kullanarak 10 düşman öldür");
			stringValues.Add ("Earthquake21", "Deprem'i kullanarak 21 düşman öldür");
			stringValues.Add ("Earthquake33", "Deprem'i kullanarak 33 düşman öldür");
			stringValues.Add ("Earthquake46", "Deprem'i kullanarak 46 düşman öldür");
			stringValues.Add ("Earthquake60", "Deprem'i kullanarak 60 düşman öldür");
			stringValues.Add ("Fireball5", "Ateş Topu'nu kullanarak 5 düşman öldür");
			stringValues.Add ("Fireball11", "Ateş Topu'nu kullanarak 11 düşman öldür");
			stringValues.Add ("Fireball18", "Ateş Topu'nu kullanarak 18 düşman öldür");
			stringValues.Add ("Fireball26", "Ateş Topu'nu kullanarak 26 düşman öldür");
			stringValues.Add ("Fireball35", "Ateş Topu'nu kullanarak 35 düşman öldür");
			stringValues.Add ("Frostbolt3", "Buz Oku'nu kullanarak 3 düşman öldür");
			stringValues.Add ("Frostbolt7", "Buz Oku'nu kullanarak 7 düşman öldür");
			stringValues.Add ("Frostbolt12", "Buz Oku'nu kullanarak 12 düşman öldür");
			stringValues.Add ("Frostbolt18", "Buz Oku'nu kullanarak 18 düşman öldür");
			stringValues.Add ("Frostbolt25", "Buz Oku'nu kullanarak 25 düşman öldür");
			stringValues.Add ("Chainlightning5", "Zincirleme Şimşek kullanarak 5 düşman öldür");
			stringValues.Add ("Chainlightning11", "Zincirleme Şimşek kullanarak 11 düşman öldür");
			stringValues.Add ("Chainlightning18", "Zincirleme Şimşek kullanarak 18 düşman öldür");
			stringValues.Add ("Chainlightning26", "Zincirleme Şimşek kullanarak 26 düşman öldür");
			stringValues.Add ("Chainlightning35", "Zincirleme Şimşek kullanarak 35 düşman öldür");
			stringValues.Add ("Flamewave6", "Alev Dalgası'nı kullanarak 6 düşman öldür");
			stringValues.Add ("Flamewave13", "Alev Dalgası'nı kullanarak 13 düşman öldür");
			stringValues.Add ("Flamewave21", "Alev Dalgası'nı kullanarak 21 düşman öldür");
			stringValues.Add ("Flamewave30", "Alev Dalgası'nı kullanarak 30 düşman öldür");
			stringValues.Add ("Flamewave40", "Alev Dalgası'nı kullanarak 40 düşman öldür");
			stringValues.Add ("Rainoffire8", "Ateş Yağmuru'nu kullanarak 8 düşman öldür");
			stringValues.Add ("Rainoffire17", "Ateş Yağmuru'nu kullanarak 17 düşman öldür");
			stringValues.Add ("Rainoffire27", "Ateş Yağmuru'nu kullanarak 27 düşman öldür");
			stringValues.Add ("Rainoffire38", "Ateş Yağmuru'nu kullanarak 38 düşman öldür");
			stringValues.Add ("Rainoffire50", "Ateş Yağmuru'nu kullanarak 50 düşman öldür");
			stringValues.Add ("Bulletmode5", "Mermi Modu'nu kullanarak 5 düşman öldür");
			stringValues.Add ("Bulletmode11", "Mermi Modu'nu kullanarak 11 düşman öldür");
			stringValues.Add ("Bulletmode18", "Mermi Modu'nu kullanarak 18 düşman öldür");
			stringValues.Add ("Bulletmode26", "Mermi Modu'nu kullanarak 26 düşman öldür");
			stringValues.Add ("Bulletmode35", "Mermi Modu'nu kullanarak 35 düşman öldür");
			stringValues.Add ("Burstmode5", "Patlama Modu'nu kullanarak 5 düşman öldür");
			stringValues.Add ("Burstmode11", "Patlama Modu'nu kullanarak 11 düşman öldür");
			stringValues.Add ("Burstmode18", "Patlama Modu'nu kullanarak 18 düşman öldür");
			stringValues.Add ("Burstmode26", "Patlama Modu'nu kullanarak 26 düşman öldür");
			stringValues.Add ("Burstmode35", "Patlama Modu'nu kullanarak 35 düşman öldür");
			stringValues.Add ("Rocketmode4", "Roket Modu'nu kullanarak 4 düşman öldür");
			stringValues.Add ("Rocketmode9", "Roket Modu'nu kullanarak 9 düşman öldür");
			stringValues.Add ("Rocketmode15", "Roket Modu'nu kullanarak 15 düşman öldür");
			stringValues.Add ("Rocketmode22", "Roket Modu'nu kullanarak 22 düşman öldür");
			stringValues.Add ("Rocketmode30", "Roket Modu'nu kullanarak 30 düşman öldür");
			stringValues.Add ("Minemode3", "Mayın Modu'nu kullanarak 3 düşman öldür");
			stringValues.Add ("Minemode6", "Mayın Modu'nu kullanarak 6 düşman öldür");
			stringValues.Add ("Minemode9", "Mayın Modu'nu kullanarak 9 düşman öldür");
			stringValues.Add ("Minemode12", "Mayın Modu'nu kullanarak 12 düşman öldür");
			stringValues.Add ("Minemode15", "Mayın Modu'nu kullanarak 15 düşman öldür");
			stringValues.Add ("Grenademode10", "El Bombası Modu'nu kullanarak 10 düşman öldür");
			stringValues.Add ("Grenademode21", "El Bombası Modu'nu kullanarak 21 düşman öldür");
			stringValues.Add ("Grenademode33", "El Bombası Modu'nu kullanarak 33 düşman öldür");
			stringValues.Add ("Grenademode46", "El Bombası Modu'nu kullanarak 46 düşman öldür");
			stringValues.Add ("Grenademode60", "El Bombası Modu'nu kullanarak 60 düşman öldür");

			// The enemy counts open these values ("5 Zombi öldür"), matching the key suffix.
			stringValues.Add ("Zombies5", "5 Zombi öldür");
			stringValues.Add ("Zombies10", "10 Zombi öldür");
			stringValues.Add ("Zombies15", "15 Zombi öldür");
			stringValues.Add ("Zombies20", "20 Zombi öldür");
			stringValues.Add ("Zombies25", "25 Zombi öldür");
			stringValues.Add ("Trolls5", "5 Trol öldür");
			stringValues.Add ("Trolls10", "10 Trol öldür");
			stringValues.Add ("Trolls15", "15 Trol öldür");
			stringValues.Add ("Trolls20", "20 Trol öldür");
			stringValues.Add ("Trolls25", "25 Trol öldür");
			stringValues.Add ("Babydragons5", "5 Yavru Ejderha öldür");
			stringValues.Add ("Babydragons10", "10 Yavru Ejderha öldür");
			stringValues.Add ("Babydragons15", "15 Yavru Ejderha öldür");
			stringValues.Add ("Babydragons20", "20 Yavru Ejderha öldür");
			stringValues.Add ("Babydragons25", "25 Yavru Ejderha öldür");
			stringValues.Add ("Bears5", "5 Ayı öldür");
			stringValues.Add ("Bears10", "10 Ayı öldür");
			stringValues.Add ("Bears15", "15 Ayı öldür");
			stringValues.Add ("Bears20", "20 Ayı öldür");
			stringValues.Add ("Bears25", "25 Ayı öldür");
			stringValues.Add ("Plants5", "5 Bitki öldür");
			stringValues.Add ("Plants10", "10 Bitki öldür");
			stringValues.Add ("Plants15", "15 Bitki öldür");
			stringValues.Add ("Plants25", "25 Bitki öldür");
			stringValues.Add ("Plants50", "50 Bitki öldür");
			stringValues.Add ("Vomittrolls5", "5 Kusmuk Trolü öldür");
			stringValues.Add ("Vomittrolls10", "10 Kusmuk Trolü öldür");
			stringValues.Add ("Vomittrolls15", "15 Kusmuk Trolü öldür");
			stringValues.Add ("Vomittrolls20", "20 Kusmuk Trolü öldür");
			stringValues.Add ("Vomittrolls25", "25 Kusmuk Trolü öldür");
			stringValues.Add ("Mages5", "5 Büyücü öldür");
			stringValues.Add ("Mages10", "10 Büyücü öldür");
			stringValues.Add ("Mages15", "15 Büyücü öldür");
			stringValues.Add ("Mages20", "20 Büyücü öldür");
			stringValues.Add ("Mages25", "25 Büyücü öldür");
			// The boss entries keep the four-key layout per boss, with the per-character keys
			// naming the character in the text.
			stringValues.Add ("Dragon1", "Ejderha'yı öldür");
			stringValues.Add ("Dragondante1", "Ejderhayı Dante'yle öldür");
			stringValues.Add ("Dragonlyle1", "Ejderhayı Lyle'yle öldür");
			stringValues.Add ("Dragonwyatt1", "Ejderhayı Wyatt'yle öldür");
			stringValues.Add ("Bountyhunter1", "Ödül Avcısı'nı öldür");
			stringValues.Add ("Bountyhunterdante1", "Ödül Avcısı'nı Dante'yle öldür");
			stringValues.Add ("Bountyhunterlyle1", "Ödül Avcısı'nı Lyle'yle öldür");
			stringValues.Add ("Bountyhunterwyatt1", "Ödül Avcısı'nı Wyatt'yle öldür");
			stringValues.Add ("Medusa1", "Medusa'yı öldür");
			stringValues.Add ("Medusadante1", "Medusa'yı Dante'yle öldür");
			stringValues.Add ("Medusalyle1", "Medusa'yı Lyle'yle öldür");
			stringValues.Add ("Medusawyatt1", "Medusa'yı Wyatt'yle öldür");

			// The level texts here use the same sparse key set, with counts matching the suffixes.
			stringValues.Add ("Level1", "Bir bölümü tamamla");
			stringValues.Add ("Level3", "3 bölüm tamamla");
			stringValues.Add ("Level5", "5 bölüm tamamla");
			stringValues.Add ("School1", "Okul'da bir bölüm tamamla");
			stringValues.Add ("Forest1", "Orman'da bir bölüm tamamla");
			stringValues.Add ("Hq1", "Genel Merkez'de bir bölüm tamamla");
			stringValues.Add ("Roll2", "Üst üste 2 bölüm kazan");
			stringValues.Add ("Roll3", "Üst üste 3 bölüm kazan");
			stringValues.Add ("Roll4", "Üst üste 4 bölüm kazan");
			stringValues.Add ("Dantelevel1", "Dante'yle oynarken bir bölümü kazan");
			stringValues.Add ("Dantelevel2", "Dante'yle oynarken 2 bölüm kazan");
			stringValues.Add ("Dantelevel3", "Dante'yle oynarken 3 bölüm kazan");
			stringValues.Add ("Lylelevel1", "Lyle'yle oynarken bir bölümü kazan");
			stringValues.Add ("Lylelevel2", "Lyle'yle oynarken 2 bölüm kazan");
			stringValues.Add ("Lylelevel3", "Lyle'yle oynarken 3 bölüm kazan");
			stringValues.Add ("Wyattlevel1", "Wyatt'yle oynarken bir bölümü kazan");
			stringValues.Add ("Wyattlevel2", "Wyatt'yle oynarken 2 bölüm kazan");
			stringValues.Add ("Wyattlevel3", "Wyatt'yle oynarken 3 bölüm kazan");
			stringValues.Add ("Potions1", "Bir iksir satın al (Mağaza)");
			stringValues.Add ("Weapons1", "Bir silah satın al (Mağaza)");
			stringValues.Add ("Helmets1", "Yanına bir kask al (Ödüller)");
			stringValues.Add ("Gold200", "200 altın parça kazan");
			stringValues.Add ("Gold1000", "1000 altın parça kazan");
			stringValues.Add ("Gold4000", "4000 altın parça kazan");

			// This block's tt/tb pairs are in the same order as en. The unknown pair comes last,
			// with deeper indentation that has no effect on the code.
			stringValues.Add ("tt23", "Uzaylı");
			stringValues.Add ("tb23", "Dehası");
			stringValues.Add ("tt27", "Astımlı");
			stringValues.Add ("tb27", "Ateş");
			stringValues.Add ("tt19", "Yarasanın");
			stringValues.Add ("tb19", "Belası");
			stringValues.Add ("tt04", "Savaş");
			stringValues.Add ("tb04", "Atı");
			stringValues.Add ("tt31", "Bütün Dünyaların");
			stringValues.Add ("tb31", "Fatihi");
			stringValues.Add ("tt29", "Ejderha");
			stringValues.Add ("tb29", "Avcısı");
			stringValues.Add ("tt12", "Ejderha'nın");
			stringValues.Add ("tb12", "Oğlu");
			// "tt13", "tt03", "tt09" and "tt01" are empty in this block. The lookup returns empty
			// text for them.
			stringValues.Add ("tt13", "");
			stringValues.Add ("tb13", "Gazcı");
			stringValues.Add ("tt03", "");
			stringValues.Add ("tb03", "Koşucu");
			stringValues.Add ("tt14", "Demir");
			stringValues.Add ("tb14", "Bükücü");
			stringValues.Add ("tt16", "Demir");
			stringValues.Add ("tb16", "Çene");
			stringValues.Add ("tt30", "Son");
			stringValues.Add ("tb30", "Samuray");
			stringValues.Add ("tt06", "Sızıntı");
			stringValues.Add ("tb06", "Komutanı");
			stringValues.Add ("tt25", "Sızıntı");
			stringValues.Add ("tb25", "İmparatoru");
			stringValues.Add ("tt05", "Sızıntı");
			stringValues.Add ("tb05", "Savaşçısı");
			stringValues.Add ("tt02", "Sızıntı");
			stringValues.Add ("tb02", "Kabusu");
			stringValues.Add ("tt21", "Demir Maskeli");
			stringValues.Add ("tb21", "Adam");
			stringValues.Add ("tt26", "Kudretli");
			stringValues.Add ("tb26", "Büyücü");
			stringValues.Add ("tt24", "Canavar");
			stringValues.Add ("tb24", "Avcısı");
			stringValues.Add ("tt15", "Ninja");
			stringValues.Add ("tb15", "Ustası");
			stringValues.Add ("tt18", "Kızıl");
			stringValues.Add ("tb18", "Baron");
			stringValues.Add ("tt11", "Yol");
			stringValues.Add ("tb11", "Eşkıyası");
			stringValues.Add ("tt22", "Denizlerim");
			stringValues.Add ("tb22", "Hakimi");
			stringValues.Add ("tt08", "Valhalla'nın");
			stringValues.Add ("tb08", "Oğlu");
			stringValues.Add ("tt17", "Uzay");
			stringValues.Add ("tb17", "Piyadesi");
			stringValues.Add ("tt28", "Dikenli");
			stringValues.Add ("tb28", "Serseri");
			stringValues.Add ("tt10", "Rüzgarın");
			stringValues.Add ("tb10", "Ruhu");
			stringValues.Add ("tt09", "");
			stringValues.Add ("tb09", "Lejyoner");
			stringValues.Add ("tt01", "");
			stringValues.Add ("tb01", "Çaylak");
			stringValues.Add ("tt07", "Keskin");
			stringValues.Add ("tb07", "Nişancı");
			stringValues.Add ("tt20", "Trol");
			stringValues.Add ("tb20", "Avcısı");
						stringValues.Add ("ttunknown", "Bilinmeyen");
						stringValues.Add ("tbunknown", "Başlık");

			// The reset text uses capitalised words for emphasis inside the stored value and has
			// no placeholders.
			stringValues.Add ("resetLabel", "Bütün ilerlemeni SİLİP oyunu TEKRAR BAŞLATMAK ister misin? Bu işlem geri alınamaz.");

			// This template keeps both indices, {0} twice and {1} once, with suffixes attached
			// after each placeholder. string.Format inserts the argument and leaves the following
			// text as written.
			stringValues.Add ("itemInUse", "Bu nesne {0}'de. {0}'den geri alıp {1}'a vermek ister misin?");
			
			// The item names here are translated, including all four ww values.
			stringValues.Add ("dw01", "Fişek");
			stringValues.Add ("dw02", "Trol Avcısı");
			stringValues.Add ("dw03", "Ayıboğan");
			stringValues.Add ("dw04", "Ejderha Dili");
			
			// The ww values keep their version marks after the translated names.
			stringValues.Add ("ww01", "Işınyakar A3");
			stringValues.Add ("ww02", "Patlangaç 2.0");
			stringValues.Add ("ww03", "Bazukaçıran GTX");
			stringValues.Add ("ww04", "Elektrosaldırı V2");
			
			stringValues.Add ("lw01", "Buz Asa");
			stringValues.Add ("lw02", "Zehirli Ay");
			stringValues.Add ("lw03", "Kristal Bambu");
			stringValues.Add ("lw04", "Anka Kuyruğu");
			
			stringValues.Add ("hPotion", "Sağlık İksiri");
			stringValues.Add ("hPotionDesc", "Bütün karakterleri iyileştirir");

			// The skill descriptions keep the same Desc/Title key pairs as the other blocks.
			stringValues.Add ("strikeDesc", "Sana fazla yaklaşmaya cüret eden sızıntıların suratına kudretli silahını savur.");
			stringValues.Add ("strikeTitle", "Darbe");
			stringValues.Add ("groundBashDesc", "Zemine bütün gücünle vurarak sızıntıları kendinden uzağa fırlat.");
			stringValues.Add ("groundBashTitle", "Zemin Darbesi");
			stringValues.Add ("chargeDesc", "Ataaaak! Sızıntıların suratına yumruk atmak için ileri depar at ya da güvenli bir yere kaç.");
			stringValues.Add ("chargeTitle", "Atak");
			stringValues.Add ("painStormDesc", "Kafanı (ve silahını) döndürmeye başlayarak atılan cisimleri geri sektir ve yakınındaki sızıntıları parçala.");
			stringValues.Add ("painStormTitle", "Acı Fırtınası");
			stringValues.Add ("earthquakeDesc", "Silahını yere çarparak deprem yarat. Deprem. Silahınla.");
			stringValues.Add ("earthquakeTitle", "Deprem");

			stringValues.Add ("bulletModeDesc", "Silahını Mermi Modu'na getir ve sızıntıları vur.");
			stringValues.Add ("bulletModeTitle", "Mermi Modu");
			stringValues.Add ("burstModeDesc", "Patlama Modu'nda silahın aynı anda 8 cisim birden fırlatır ve ileride bulunan sızıntıları vurur.");
			stringValues.Add ("burstModeTitle", "Patlama Modu");
			stringValues.Add ("rocketModeDesc", "Bekleneceği üzere temas anında patlayan ve geniş alandaki sızıntılara hasar veren bir roket fırlat.");
			stringValues.Add ("rocketModeTitle", "Roket Modu");
			stringValues.Add ("mineModeDesc", "Önüne bir çizgi halinde 5 mayın fırlat. Mayınlar 15 saniye sonra veya bir sızıntı üstüne bastığında patlar.");
			stringValues.Add ("mineModeTitle", "Mayın Modu");
			stringValues.Add ("grenadeModeDesc", "Sızıntıları geldikleri yere geri gönderen güçlü bir el bombası fırlatmak için El Bombası Modu'nu kullan.");
			stringValues.Add ("grenadeModeTitle", "El Bombası Modu");
			
			stringValues.Add ("fireballDesc", "Ateş Topu, her sızıntıyı yok edebilir. Tabii pişmiş sızıntı kokusundan rahatsız olmuyorsan.");
			stringValues.Add ("fireballTitle", "Ateş Topu");

			stringValues.Add ("frostboltDesc", "Buz Oku'yla vurulduktan sonra sakinleşmeyecek sızıntı yoktur.");
			stringValues.Add ("frostboltTitle", "Buz Oku");

			stringValues.Add ("chainLightningDesc", "En fazla 4 sızıntı sonsuza dek birbirine bağlı kalacak... Tabii şimşek bağıyla!");
			stringValues.Add ("chainLightningTitle", "Zincirleme Şimşek");

			stringValues.Add ("flameWaveDesc", "Her tarafındaki sızıntıları yakan bir alev dalgası gönder. Şansına, bu sihirli ateş sadece sızıntıları etkiliyor.");
			stringValues.Add ("flameWaveTitle", "Alev Dalgası");

			stringValues.Add ("rainOfFireDesc", "Dört bir yanına düşüp sızıntıları geldikleri yere geri postalayan 20 meteor çağır.");
			stringValues.Add ("rainOfFireTitle", "Ateş Yağmuru");

			// The credit labels are translated under the same short keys.
			stringValues.Add("cdb", "Üretici");
			stringValues.Add("cgd", "Oyun Tasarımı");
			stringValues.Add("cp", "Programlama");
			stringValues.Add("cmaa", "3D Modelleme ve Animasyon");
			stringValues.Add("ctai", "Doku ve Arayüzler");
			stringValues.Add("ccnla", "Lumora Media Latin Amerika");
			stringValues.Add("cdmd", "Dijital Medya Direktörü");
			stringValues.Add("cdmm", "Dijital Medya Yöneticisi");
			stringValues.Add("cdms", "Dijital Medya Uzmanı");
			stringValues.Add("cgmc", "Oyunlar & Mobil Koordinatörü");
			stringValues.Add("csd", "Ses Tasarımı");
		}

		// Arabic text for the code "ar". Entries are stored raw; each reader passes the value
		// through PersianCharacterPatcher.Patch at read time, so the table itself holds the
		// unprocessed strings.
		if (language == "ar") {
			// "lv" keeps the Latin "Lv.", yet on read it still goes through Patch, because the
			// branch tests currentLanguage, not the text.
			stringValues.Add("lv", "Lv.");
			stringValues.Add("equip", "جهز");
			stringValues.Add("equipped", "مجهز");
			stringValues.Add("unequip", "إنزع التجهيزات");
			stringValues.Add("locked", "مقفول");
			stringValues.Add("yes", "نعم");
			stringValues.Add("no", "لا");
			stringValues.Add("maxLevel", "المستوى الأعلى");

			// The character-name values are in Latin script here, while the mission texts in this
			// block spell the dante name in Arabic. Each key's value is independent of the others.
			stringValues.Add ("dante", "Dante");
			stringValues.Add ("wyatt", "Wyatt");
			stringValues.Add ("lyle", "Lyle");

			stringValues.Add("noMoreMissions", "المزيد من المهمات قريباً");

			// The Arabic mission texts include the count from the key suffix as Western digits,
			// e.g. "Dante10" contains 10.
			stringValues.Add ("Dante10", "أقتل 10 أعداء باللعب مع دانتي");
			stringValues.Add ("Dante15", "أقتل 15 أعداء باللعب مع دانتي");
			stringValues.Add ("Dante25", "أقتل 25 أعداء باللعب مع دانتي");
			stringValues.Add ("Dante50", "أقتل 50 أعداء باللعب مع دانتي");
			stringValues.Add ("Dante100", "أقتل 100 أعداء باللعب مع دانتي");
			// Some values in this block are in English. They are still routed through Patch when
			// read, because the Arabic path is chosen by currentLanguage alone.
			stringValues.Add ("Lyle10", "Kill 10 enemies playing with Lyle");
			stringValues.Add ("Lyle15", "Kill 15 enemies playing with Lyle");
			stringValues.Add ("Lyle25", "Kill 25 enemies playing with Lyle");
			stringValues.Add ("Lyle50", "Kill 50 enemies playing with Lyle");
			stringValues.Add ("Lyle100", "Kill 100 enemies playing with Lyle");
			stringValues.Add ("Wyatt10", "Kill 10 enemies playing with Wyatt");
			stringValues.Add ("Wyatt15", "Kill 15 enemies playing with Wyatt");
			stringValues.Add ("Wyatt25", "Kill 25 enemies playing with Wyatt");
			stringValues.Add ("Wyatt50", "Kill 50 enemies playing with Wyatt");
			stringValues.Add ("Wyatt100", "Kill 100 enemies playing with Wyatt");

			// The skill missions here follow the same key pattern, and the count in each value
			// matches its suffix.
			stringValues.Add("Strike5", "أقتل 5 أعداء بإستخدام سترايك");
			stringValues.Add("Strike11", "أقتل 11 أعداء بإستخدام سترايك");
			stringValues.Add("Strike18", "أقتل 18 أعداء بإستخدام سترايك");
			stringValues.Add("Strike26", "أقتل 26 أعداء بإستخدام سترايك");
			stringValues.Add("Strike35", "أقتل 35 أعداء بإستخدام سترايك");
			stringValues.Add("Groundbash3", "أقتل 3 أعداء عن طريق الضرب على الأرض");
			stringValues.Add("Groundbash7", "أقتل 7 أعداء عن طريق الضرب على الأرض");
			stringValues.Add("Groundbash12", "أقتل 12 أعداء عن طريق الضرب على الأرض");
			stringValues.Add("Groundbash18", "أقتل 18 أعداء عن طريق الضرب على الأرض");
			stringValues.Add("Groundbash25", "أقتل 25 أعداء عن طريق الضرب على الأرض");
			stringValues.Add("Painstorm7", "أقتل 7 أعداء بإستخدام عاصفة الألم");
			stringValues.Add("Painstorm15", "أقتل 15 أعداء بإستخدام عاصفة الألم");
			stringValues.Add("Painstorm24", "أقتل 24 أعداء بإستخدام عاصفة الألم");
			stringValues.Add("Painstorm34", "أقتل 34 أعداء بإستخدام عاصفة الألم");
			stringValues.Add("Painstorm45", "أقتل 45 أعداء بإستخدام عاصفة الألم");
			stringValues.Add("Earthquake10", "أقتل 10 أعداء بإستخدام الزلزال");
			stringValues.Add("Earthquake21", "أقتل 21 أعداء بإستخدام الزلزال");
			stringValues.Add("Earthquake33", "أقتل 33 أعداء بإستخدام الزلزال");
			stringValues.Add("Earthquake46", "أقتل 46 أعداء بإستخدام الزلزال");
			stringValues.Add("Earthquake60", "أقتل 60 أعداء بإستخدام الزلزال");
			stringValues.Add("Fireball5", "أقتل 5 أعداء بإستخدام الكرة النارية");
			stringValues.Add("Fireball11", "أقتل 11 أعداء بإستخدام الكرة النارية");
			stringValues.Add("Fireball18", "أقتل 18 أعداء بإستخدام الكرة النارية");
			stringValues.Add("Fireball26", "أقتل 26 أعداء بإستخدام الكرة النارية");
			stringValues.Add("Fireball35", "أقتل 35 أعداء بإستخدام الكرة النارية");
			stringValues.Add("Frostbolt3", "أقتل 3 أعداء بإستخدام الصقيع");
			stringValues.Add("Frostbolt7", "أقتل 7 أعداء بإستخدام الصقيع");
			stringValues.Add("Frostbolt12", "أقتل 12 أعداء بإستخدام الصقيع");
			stringValues.Add("Frostbolt18", "أقتل 18 أعداء بإستخدام الصقيع");
			stringValues.Add("Frostbolt25", "أقتل 25 أعداء بإستخدام الصقيع");
			stringValues.Add("Chainlightning5", "أقتل 5 أعداء بإستخدام سلسلة البرق");
			stringValues.Add("Chainlightning11", "أقتل 11 أعداء بإستخدام سلسلة البرق");
			stringValues.Add("Chainlightning18", "أقتل 18 أعداء بإستخدام سلسلة البرق");
			stringValues.Add("Chainlightning26", "أقتل 26 أعداء بإستخدام سلسلة البرق");
			stringValues.Add("Chainlightning35", "أقتل 35 أعداء بإستخدام سلسلة البرق");
			stringValues.Add("Flamewave6", "أقتل 6 أعداء بإستخدام موجة اللهب");
			stringValues.Add("Flamewave13", "أقتل 13 أعداء بإستخدام موجة اللهب");
			stringValues.Add("Flamewave21", "أقتل 21 أعداء بإستخدام موجة اللهب");
			stringValues.Add("Flamewave30", "أقتل 30 أعداء بإستخدام موجة اللهب");
			stringValues.Add("Flamewave40", "أقتل 40 أعداء بإستخدام موجة اللهب");
			stringValues.Add("Rainoffire8", "أقتل 8 أعداء بإستخدام أمطار النيران");
			stringValues.Add("Rainoffire17", "أقتل 17 أعداء بإستخدام أمطار النيران");
			stringValues.Add("Rainoffire27", "أقتل 27 أعداء بإستخدام أمطار النيران");
			stringValues.Add("Rainoffire38", "أقتل 38 أعداء بإستخدام أمطار النيران");
			stringValues.Add("Rainoffire50", "أقتل 50 أعداء بإستخدام أمطار النيران");
			stringValues.Add("Bulletmode5", "أقتل 5 أعداء بإستخدام وضعية الرصاص");
			stringValues.Add("Bulletmode11", "أقتل 11 أعداء بإستخدام وضعية الرصاص");
			stringValues.Add("Bulletmode18", "أقتل 18 أعداء بإستخدام وضعية الرصاص");
			stringValues.Add("Bulletmode26", "أقتل 26 أعداء بإستخدام وضعية الرصاص");
			stringValues.Add("Bulletmode35", "أقتل 35 أعداء بإستخدام وضعية الرصاص");
			stringValues.Add("Burstmode5", "أقتل 5 أعداء بإستخدام وضعية الإنفجار");
			stringValues.Add("Burstmode11", "أقتل 11 أعداء بإستخدام وضعية الإنفجار");
			stringValues.Add("Burstmode18", "أقتل 18 أعداء بإستخدام وضعية الإنفجار");
			stringValues.Add("Burstmode26", "أقتل 26 أعداء بإستخدام وضعية الإنفجار");
			stringValues.Add("Burstmode35", "أقتل 35 أعداء بإستخدام وضعية الإنفجار");
			stringValues.Add("Rocketmode4", "أقتل 4 أعداء بإستخدام وضعية الصاروخ");
			stringValues.Add("Rocketmode9", "أقتل 9 أعداء بإستخدام وضعية الصاروخ");
			stringValues.Add("Rocketmode15", "أقتل 15 أعداء بإستخدام وضعية الصاروخ");
			stringValues.Add("Rocketmode22", "أقتل 22 أعداء بإستخدام وضعية الصاروخ");
			stringValues.Add("Rocketmode30", "أقتل 30 أعداء بإستخدام وضعية الصاروخ");
			stringValues.Add("Minemode3", "أقتل 3 أعداء بإستخدام وضعية الألغام");
			stringValues.Add("Minemode6", "أقتل 6 أعداء بإستخدام وضعية الألغام");
			stringValues.Add("Minemode9", "أقتل 9 أعداء بإستخدام وضعية الألغام");
			stringValues.Add("Minemode12", "أقتل 12 أعداء بإستخدام وضعية الألغام");
			stringValues.Add("Minemode15", "أقتل 15 أعداء بإستخدام وضعية الألغام");
			stringValues.Add("Grenademode10", "أقتل 10 أعداء بإستخدام وضعية القنابل اليدوية");
			stringValues.Add("Grenademode21", "أقتل 21 أعداء بإستخدام وضعية القنابل اليدوية");
			stringValues.Add("Grenademode33", "أقتل 33 أعداء بإستخدام وضعية القنابل اليدوية");
			stringValues.Add("Grenademode46", "أقتل 46 أعداء بإستخدام وضعية القنابل اليدوية");
			stringValues.Add("Grenademode60", "أقتل 60 أعداء بإستخدام وضعية القنابل اليدوية");

			// The enemy-mission keys are the same as in the other blocks, and the counts in the
			// text match the suffixes.
			stringValues.Add ("Zombies5", "أقتل 5 زومبيز");
			stringValues.Add ("Zombies10", "أقتل 10 زومبيز");
			stringValues.Add ("Zombies15", "أقتل 15 زومبيز");
			stringValues.Add ("Zombies20", "أقتل 20 زومبيز");
			stringValues.Add ("Zombies25", "أقتل 25 زومبيز");
			stringValues.Add ("Trolls5", "أقتل 5 أقزام");
			stringValues.Add ("Trolls10", "أقتل 10 أقزام");
			stringValues.Add ("Trolls15", "أقتل 15 أقزام");
			stringValues.Add ("Trolls20", "أقتل 20 أقزام");
			stringValues.Add ("Trolls25", "أقتل 25 أقزام");
			stringValues.Add ("Babydragons5", "أقتل 5 تنانين صغار");
			stringValues.Add ("Babydragons10", "أقتل 10 تنانين صغار");
			stringValues.Add ("Babydragons15", "أقتل 15 تنانين صغار");
			stringValues.Add ("Babydragons20", "أقتل 20 تنانين صغار");
			stringValues.Add ("Babydragons25", "أقتل 25 تنانين صغار");
			stringValues.Add ("Bears5", "أقتل 5 دببة");
			stringValues.Add ("Bears10", "أقتل 10 دببة");
			stringValues.Add ("Bears15", "أقتل 15 دببة");
			stringValues.Add ("Bears20", "أقتل 20 دببة");
			stringValues.Add ("Bears25", "أقتل 25 دببة");
			stringValues.Add ("Plants5", "أقتل 5 نباتات");
			stringValues.Add ("Plants10", "أقتل 10 نباتات");
			stringValues.Add ("Plants15", "أقتل 15 نباتات");
			stringValues.Add ("Plants25", "أقتل 25 نباتات");
			stringValues.Add ("Plants50", "أقتل 50 نباتات");
			stringValues.Add ("Vomittrolls5", "أقتل 5 أقزام متقيئة");
			stringValues.Add ("Vomittrolls10", "أقتل 10 أقزام متقيئة");
			stringValues.Add ("Vomittrolls15", "أقتل 15 أقزام متقيئة");
			stringValues.Add ("Vomittrolls20", "أقتل 20 أقزام متقيئة");
			stringValues.Add ("Vomittrolls25", "أقتل 25 أقزام متقيئة");
			stringValues.Add ("Mages5", "أقتل 5 ساحرات");
			stringValues.Add ("Mages10", "أقتل 10 ساحرات");
			stringValues.Add ("Mages15", "أقتل 15 ساحرات");
			stringValues.Add ("Mages20", "أقتل 20 ساحرات");
			stringValues.Add ("Mages25", "أقتل 25 ساحرات");
			// The boss entries keep the four-key layout per boss. Their values mix Arabic and
			// English text.
			stringValues.Add ("Dragon1", "أقتل التنين");
			stringValues.Add ("Dragondante1", "أقتل التنين مع دانتي");
			stringValues.Add ("Dragonlyle1", "Kill the Dragon with Lyle");
			stringValues.Add ("Dragonwyatt1", "Kill the Dragon with Wyatt");
			stringValues.Add ("Bountyhunter1", "أقتل صائد الجوائز");
			stringValues.Add ("Bountyhunterdante1", "أقتل صائد الجوائز مع دانتي");
			stringValues.Add ("Bountyhunterlyle1", "Kill the Bounty Hunter with Lyle");
			stringValues.Add ("Bountyhunterwyatt1", "Kill the Bounty Hunter with Wyatt");
			stringValues.Add ("Medusa1", "أقتل ميدوسا");
			stringValues.Add ("Medusadante1", "أقتل ميدوسا مع دانتي");
			stringValues.Add ("Medusalyle1", "Kill the Medusa with Lyle");
			stringValues.Add ("Medusawyatt1", "Kill the Medusa with Wyatt");

			// The level keys are the same sparse set, and "Level1" has no count in its text.
			stringValues.Add("Level1", "أكمل المستوى");
			stringValues.Add("Level3", "أكمل 3 مستويات");
			stringValues.Add("Level5", "أكمل 5 مستويات");
			stringValues.Add("School1", "أكمل مستوى في المدرسة");
			stringValues.Add("Forest1", "أكمل مستوى في الغابة");
			stringValues.Add("Hq1", "أكمل مستوى في HQ");
			stringValues.Add("Roll2", "أكمل 2 مستويات متتالية");
			stringValues.Add("Roll3", "أكمل 3 مستويات متتالية");
			stringValues.Add("Roll4", "أكمل 4 مستويات متتالية");
			stringValues.Add("Dantelevel1", "إربح مستوى واحد باللعب مع دانتي");
			stringValues.Add("Dantelevel2", "إربح  2 مستوى  باللعب مع دانتي");
			stringValues.Add("Dantelevel3", "إربح  3 مستوى  باللعب مع دانتي");
			stringValues.Add ("Lylelevel1", "Win a level playing with Lyle");
			stringValues.Add ("Lylelevel2", "Win 2 levels playing with Lyle");
			stringValues.Add ("Lylelevel3", "Win 3 levels playing with Lyle");
			stringValues.Add ("Wyattlevel1", "Win a level playing with Wyatt");
			stringValues.Add ("Wyattlevel2", "Win 2 levels playing with Wyatt");
			stringValues.Add ("Wyattlevel3", "Win 3 levels playing with Wyatt");
			// The shop and gold texts keep the amounts from the key suffixes, e.g. "Gold4000"
			// contains 4000.
			stringValues.Add("Potions1", "إشتري جرعة (متجر)");
			stringValues.Add("Weapons1", "إشتري سلاح (متجر)");
			stringValues.Add("Helmets1", "جهز خوذة (المكافآت)");
			stringValues.Add("Gold200", "إربح 200 قطع ذهبية");
			stringValues.Add("Gold1000", "إربح 1000 قطع ذهبية");
			stringValues.Add("Gold4000", "إربح 4000 قطع ذهبية");

			// In this block every tt key maps to an empty string and the tb key holds the whole
			// phrase. The tt lookups succeed but return empty text.
			stringValues.Add("tt23", "");
			stringValues.Add("tb23", "معجزة الكائنات الفضائية");
			stringValues.Add("tt27", "");
			stringValues.Add("tb27", "ربو بايرو");
			stringValues.Add("tt19", "");
			stringValues.Add("tb19", "مضرب باني");
			stringValues.Add("tt04", "");
			stringValues.Add("tb04", "شاحن المعركة");
			stringValues.Add("tt31", "");
			stringValues.Add("tb31", "فاتح العوالم");
			stringValues.Add("tt29", "");
			stringValues.Add("tb29", "قاتل تنين");
			stringValues.Add("tt12", "");
			stringValues.Add("tb12", "إبن التنين");
			stringValues.Add("tt13", "");
			stringValues.Add("tb13", "صانع الغاز");
			stringValues.Add("tt03", "");
			stringValues.Add("tb03", "الجبان");
			stringValues.Add("tt14", "");
			stringValues.Add("tb14", "قاهر الحديد");
			stringValues.Add("tt16", "");
			stringValues.Add("tb16", "فك حديدي");
			stringValues.Add("tt30", "");
			stringValues.Add("tb30", "آخر ساموراي");
			stringValues.Add("tt06", "");
			stringValues.Add("tb06", "قائد الوحوش");
			stringValues.Add("tt25", "");
			stringValues.Add("tb25", "إمبراطور الوحوش");
			stringValues.Add("tt05", "");
			stringValues.Add("tb05", "وحش محارب");
			stringValues.Add("tt02", "");
			stringValues.Add("tb02", "كابوس الوحش");
			stringValues.Add("tt21", "");
			stringValues.Add("tb21", "رجل في القناع الحديدي");
			stringValues.Add("tt26", "");
			stringValues.Add("tb26", "ساحر جبار");
			stringValues.Add("tt24", "");
			stringValues.Add("tb24", "صائد الوحوش");
			stringValues.Add("tt15", "");
			stringValues.Add("tb15", "خبير النينجا");
			stringValues.Add("tt18", "");
			stringValues.Add("tb18", "البارون الأحمر");
			stringValues.Add("tt11", "");
			stringValues.Add("tb11", "سفاح الطرق");
			stringValues.Add("tt22", "");
			stringValues.Add("tb22", "حاكم البحر");
			stringValues.Add("tt08", "");
			stringValues.Add("tb08", "إبن فالهالا");
			stringValues.Add("tt17", "");
			stringValues.Add("tb17", "قوات البحرية الفضائية");
			stringValues.Add("tt28", "");
			stringValues.Add("tb28", "الشرير الشائك");
			stringValues.Add("tt10", "");
			stringValues.Add("tb10", "روح الرياح");
			stringValues.Add("tt09", "");
			stringValues.Add("tb09", "الجندي");
			stringValues.Add("tt01", "");
			stringValues.Add("tb01", "المبتدئ");
			stringValues.Add("tt07", "");
			stringValues.Add("tb07", "أفضل مدفعي");
			stringValues.Add("tt20", "");
			stringValues.Add("tb20", "قاتل الأقزام");
			// The unknown pair follows the same pattern: "ttunknown" is empty and "tbunknown"
			// holds the full phrase.
			stringValues.Add("ttunknown", "");
			stringValues.Add("tbunknown", "عنوان غير معروف");

			// The reset text is one Arabic sentence with no placeholders. Like every value here,
			// it is patched on read.
			stringValues.Add("resetLabel", "هل ترغب في حذف كل ما بذلته من تقدم وإعادة تشغيل اللعبة؟ هذه العملية لا يمكن إبطالها.");

			// The placeholders sit inside Arabic text. Under "ar", GetString passes the whole
			// template, braces included, to Patch before the caller can format it.
			stringValues.Add("itemInUse", "تم تجهيز هذا الأشياء من قبل {0}. هل تريد إزالتها من {0} وتجهيزها على {1}؟؟");
			
			stringValues.Add("dw01", "مضرب");
			stringValues.Add("dw02", "قاتل الأقزام");
			stringValues.Add("dw03", "قاتل الدببة");
			stringValues.Add("dw04", "لسان التنين");
			
			// The ww values keep their Latin version marks after the Arabic names.
			stringValues.Add("ww01", "رايبيرنر A3");
			stringValues.Add("ww02", "بلاستاتون 2.0");
			stringValues.Add("ww03", "برودزوكا GTX");
			stringValues.Add("ww04", "إليكتروبلاستر  V2");
			
			stringValues.Add("lw01", "طاقم الصقيع");
			stringValues.Add("lw02", "القمر السام");
			stringValues.Add("lw03", "خيزران الكريستال");
			stringValues.Add("lw04", "ذيل فينكس");
			
			// The potion entries share the keys used in all other blocks.
			stringValues.Add("hPotion", "جرعة الصحة");
			stringValues.Add("hPotionDesc", "تشفي جميع الشخصيات");

			// The skill descriptions keep the Desc/Title key pairs, so the same keys find them
			// under every language.
			stringValues.Add("strikeDesc", "لوح بسلاحك القوي أمام الوحوش التي تجرؤ على الإقتراب منك.");
			stringValues.Add("strikeTitle", "سترايك");
			stringValues.Add("groundBashDesc", "إضرب الأرض بكل قوتك وشاهد الوحوش تطير بعيدة عنك.");
			stringValues.Add("groundBashTitle", "ضرب الأرض");
			stringValues.Add("chargeDesc", "هجووووم! إقفز إلى الأمام للكم الوحوش على وجوهها, أو إنسحب إلى مكان آمن.");
			stringValues.Add("chargeTitle", "هجوم");
			stringValues.Add("painStormDesc", "أدر رأسك وسلاحك إلى اليمين, وهذا يطلق المقذوفات ويحطم الوحوش القريبة.");
			stringValues.Add("painStormTitle", "عاصفة الألم");
			stringValues.Add("earthquakeDesc", "تسبب بزلزال عن طريق ضرب سلاحك على الأرض..زلزال بسلاحك.");
			stringValues.Add("earthquakeTitle", "الزلزال");

			stringValues.Add("bulletModeDesc", "اضبط سلاحك على وضعية الرصاص واطلاق النار على الوحوش.");
			stringValues.Add("bulletModeTitle", "وضعية الرصاص");
			stringValues.Add("burstModeDesc", "عندما يكون سلاحك على وضعية الإنفجار فهو يطلق ثمانية مقزوفات في وقت واحد, ويغطي مساحة كبيرة أمامك ويصيب الوحوش.");
			stringValues.Add("burstModeTitle", "وضعية الإنفجار");
			stringValues.Add("rocketModeDesc", "أطلق صاروخ لينفجر فور إصطدامه بالهدف مما يتسبب بأضرار على مساحة كبيرة, ويلحق الأذى بالوحوش.");
			stringValues.Add("rocketModeTitle", "وضعية الصاروخ");
			stringValues.Add("mineModeDesc", "إزرع ثلاثة ألغام أمامك, كل منها سيتطلب 15 ثانية للإنفجار, أو ستنفجر فور يدوس عليها أي وحش.");
			stringValues.Add("mineModeTitle", "وضعية الألغام");
			stringValues.Add("grenadeModeDesc", "إستعمل وضعية القنابل اليدوية لرمي قنابل قوية ترسل الوحوش الى المكان الذي الذي أتوا منه.");
			stringValues.Add("grenadeModeTitle", "وضعية القبلة اليدوية");
			
			stringValues.Add("fireballDesc", "الكرة النارية تقضي على أي وحش.هذا, إذا كنت لا تمانع رائحة الوحوش المشوية.");
			stringValues.Add("fireballTitle", "كرة نارية");

			stringValues.Add("frostboltDesc", "أي وحش سيتجمد بعد ضربه بالصقيع.");
			stringValues.Add("frostboltTitle", "ضربة الصقيع");

			stringValues.Add("chainLightningDesc", "أربعة وحوش ستصعق إلى الأبد ... بواسطة البرق!");
			stringValues.Add("chainLightningTitle", "سلسلة البرق");

			stringValues.Add("flameWaveDesc", "أطلق موجة اللهب لتحرق جميع الوحوش حولك. لحسن الحظ هذه النيران السحرية لا تؤثر إلا على الوحوش.");
			stringValues.Add("flameWaveTitle", "موجة اللهب");

			stringValues.Add("rainOfFireDesc", "إستدعي 20 نيزك لضرب المنطقة المحيطة بك وإرسال الوحوش إلى الجحيم.");
			stringValues.Add("rainOfFireTitle", "أمطار النيران");

			// The credit labels are in Arabic under the same short keys.
			stringValues.Add("cdb", "تطوير");
			stringValues.Add("cgd", "تصميم ألعاب");
			stringValues.Add("cp", "برمجة");
			stringValues.Add("cmaa", "تصميم ثلاثي الأبعاد");
			stringValues.Add("ctai", "رابط البنية");
			stringValues.Add("ccnla", "لومورا ميديا أمريكا اللاتينية");
			stringValues.Add("cdmd", "رئيس الإعلام الرقمي");
			stringValues.Add("cdmm", "مدير اللإعلام الرقمي");
			stringValues.Add("cdms", "خبير الإعلام الرقمي");
			stringValues.Add("cgmc", "منسق الألعاب على الهاتف المحمول");
			stringValues.Add("csd", "هندسة الصوت");
		}
	}

	/// <summary>
	/// Returns the value stored for key in the table built by SetLanguage. A key not in the table
	/// throws KeyNotFoundException, and a null key throws ArgumentNullException. Calling this
	/// before any SetLanguage throws NullReferenceException, because stringValues is still null.
	/// </summary>
	public static string GetString (string key)
	{
		// The branch tests currentLanguage at call time. A value written straight into that field
		// changes which path runs, even though the table still holds the other language.
		if (currentLanguage == "ar") {
			// The Patch result is returned directly and nothing is cached, so two calls for the
			// same key each run Patch on the stored text again.
			return PersianCharacterPatcher.Patch (stringValues [key]);
		}
		// The non-Arabic path returns the stored string itself, with no formatting. Placeholders
		// such as those in "itemInUse" are still in the returned text.
		return stringValues [key];
	}

	/// <summary>
	/// Puts the localized text for key onto an NGUI label. Under "ar" it first swaps the label's
	/// font, then sets the patched text, then mirrors a left-anchored pivot to the right; otherwise
	/// it only sets the text. Nothing here restores the font or pivot, so a label shown once under
	/// "ar" keeps them after a later switch to another language.
	/// </summary>
	public static void SetNGUIString (UILabel label, string key) //La clave de la cual querés obtener el texto
	{
		// The font test that follows reads label.font.name, so the label must already have a font
		// or this throws NullReferenceException. Every other language takes the else branch, which
		// changes only label.text.
		if (currentLanguage == "ar") {
			// The font is picked by a case-sensitive substring test on the label's current font
			// name; a label already given the bold Arabic font keeps it on a second call.
			if (label.font.name.Contains ("Bold") || label.font.name == "Lubalin") {
				// Resources.Load finds the asset by its path under a Resources folder and returns
				// null when nothing is found, which leaves the label with no font. An asset of
				// another type makes the explicit UIFont cast throw InvalidCastException.
				label.font = (UIFont)Resources.Load ("Fonts/Lubalin", typeof(UIFont));
			} else {
				// Any label whose font name neither contains "Bold" nor equals "Lubalin" gets this
				// font. For example, a font named "HeaderBold" goes to the Lubalin branch, while
				// "Header" or "headerbold" in lower case lands here.
				label.font = (UIFont)Resources.Load ("Fonts/SegoeUI", typeof(UIFont));
			}
			// The key lookup happens after the font swap. A missing key therefore throws
			// KeyNotFoundException with the label's font already replaced and its text and pivot
			// unchanged.
			label.text = PersianCharacterPatcher.Patch (stringValues [key]);
			// Mirrors the three left-side pivots to their right-side counterparts: BottomLeft to
			// BottomRight, Left to Right, TopLeft to TopRight. Other pivots, such as Center, Top
			// or any right-side pivot, are left as they are. Calling this twice on one label does
			// not flip it back: TopLeft becomes TopRight on the first call and stays TopRight on
			// the second.
			if (label.pivot == UIWidget.Pivot.BottomLeft) {
				label.pivot = UIWidget.Pivot.BottomRight;
			} else if (label.pivot == UIWidget.Pivot.Left) {
				label.pivot = UIWidget.Pivot.Right;
			} else if (label.pivot == UIWidget.Pivot.TopLeft) {
				label.pivot = UIWidget.Pivot.TopRight;
			}
		} else {
			// The plain path does a direct lookup, with the same failure cases as GetString, and
			// leaves font and pivot untouched.
			label.text = stringValues [key];
		}
	}

	/// <summary>
	/// Applies the same Arabic handling as SetNGUIString, but to text the caller already has rather
	/// than to a key, such as a template from this table after formatting. No lookup happens, so it
	/// cannot throw KeyNotFoundException. Under "ar", the label must still have a font, and the
	/// font assets are loaded from Resources.
	/// </summary>
	public static void ConvertNGUIString (UILabel label, string stringToConvert)
	{
		// The test uses the current language, not the content of stringToConvert. Under "ar", text
		// in any script is patched and the label gets a new font and pivot.
		if (currentLanguage == "ar") {
			// The font choice is the same as in SetNGUIString: a name containing "Bold" or equal
			// to "Lubalin" gets the Lubalin asset, and any other name gets SegoeUI. The method
			// keeps its own copy of this test, separate from the one above.
			if (label.font.name.Contains ("Bold") || label.font.name == "Lubalin") {
				label.font = (UIFont)Resources.Load ("Fonts/Lubalin", typeof(UIFont));
			} else {
				// As above, a missing asset leaves the label's font null, and an asset of another
				// type makes the cast throw.
				label.font = (UIFont)Resources.Load ("Fonts/SegoeUI", typeof(UIFont));
			}
			// Patch runs once here on the given text. Text already taken through GetString under
			// "ar" would be run through Patch a second time.
			label.text = PersianCharacterPatcher.Patch (stringToConvert);
			// The pivot mirroring matches SetNGUIString's. The two methods hold separate copies,
			// so a change to one mapping has to be made in both to keep labels consistent.
			if (label.pivot == UIWidget.Pivot.BottomLeft) {
				label.pivot = UIWidget.Pivot.BottomRight;
			} else if (label.pivot == UIWidget.Pivot.Left) {
				label.pivot = UIWidget.Pivot.Right;
			} else if (label.pivot == UIWidget.Pivot.TopLeft) {
				label.pivot = UIWidget.Pivot.TopRight;
			}
		} else {
			// Outside "ar", the argument is assigned as given, with no lookup or processing.
			label.text = stringToConvert;
		}
	}
}
