/*
 * Each builder lays out one scene in code. Make creates and parents objects, and small helpers add
 * the colliders, labels, buttons and pickups that recur. Level 1 then wires inspector fields by
 * direct assignment. Objects meant for cloning hang under an inactive Prefabs root, so the engine
 * never wakes or updates them while it still copies them. Behaviour that clips would drive is
 * expressed as timed events on an animator parameter: Swing turns a hitbox on and then off,
 * Message sends a method name, and a few raw events move or toggle objects. Positions are world
 * units with the ground's top at y 0, so most grounded bodies sit at half their height.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes that the game's code names, as the editor's scenes hold them: objects, their
/// components and the fields an inspector sets, and the animation events that the clips fire.
/// Art is blank. Prefabs sit under an inactive root.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each scene name is paired with the builder that fills it. A load destroys the previous
    /// scene's root objects before the builder runs, so every builder creates all it needs afresh.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Main Menu", MainMenu);
        Host.RegisterScene("Level 1", Level1);
    }

    /// <summary>
    /// The tag defaults to "Untagged", so the tag-based lookups in these scripts only find objects
    /// given a tag here.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent);
        // Setting localPosition after parenting makes x and y relative to the parent, whatever
        // SetParent did to the position. For example, Entrance at -1.5 under Gate at 19.5 lands at
        // world x 18.
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// Width and height are world units. Colliders are solid unless trigger is passed as true.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static Text Label(string name, string text, Transform parent)
    {
        Text label = Make(name, 0, 0, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The label goes on a child named "Text", and Program.Click matches either the button's own
    /// name or that child's text. "click Play" therefore finds Play both ways.
    /// </summary>
    static Button MakeButton(string name, string label, Transform parent, string tag = "Untagged")
    {
        GameObject go = Make(name, 0, 0, parent, tag);
        go.AddComponent<Image>();
        Label("Text", label, go.transform);
        return go.AddComponent<Button>();
    }

    // A pickup: a trigger with a sprite child.
    static GameObject Pickup(string name, float x, float y, Transform parent = null)
    {
        GameObject go = Make(name, x, y, parent);
        // The pickup's box is a trigger so the player walks through it rather than being stopped.
        Box(go, 0.3f, 0.3f, true);
        Make("Sprite", 0, 0, go.transform).AddComponent<SpriteRenderer>();
        return go;
    }

    static GameObject Particle(string name, Transform parent)
    {
        GameObject go = Make(name, 0, 0, parent);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    /// <summary>
    /// The book's mana figure is set apart from the spell component's own manaCost. Fireball's 10
    /// here and shoot.manaCost 10 below agree only because both are written the same.
    /// </summary>
    static AbilityInfo Info(GameObject go, string name, string desc, int manacost, string key)
    {
        AbilityInfo info = go.AddComponent<AbilityInfo>();
        info.name = name;
        info.desc = desc;
        info.manacost = manacost;
        info.key = key;
        info.thumbnail = new Sprite();
        return info;
    }

    // A hitbox that the clip switches on for a swing.
    static void Swing(Animator anim, string parameter, Collider2D hitbox, float from, float to)
    {
        // An event runs its time in seconds after its parameter fires. Every entry for that
        // parameter is scheduled at once, so Swing always adds an on/off pair. The hitbox is
        // captured in the closure, so the pair toggles that one collider even on a copied
        // animator.
        Host.AddEvent(anim, parameter, from, go => hitbox.enabled = true);
        Host.AddEvent(anim, parameter, to, go => hitbox.enabled = false);
    }

    static void Message(Animator anim, string parameter, float time, string method)
    {
        // Unlike Swing, the action uses go, the object the event runs on. A cloned prefab's copy
        // of the event therefore messages the clone.
        Host.AddEvent(anim, parameter, time, go => go.SendMessage(method));
    }

    // An enemy's hitbox is centred no farther ahead than a player who walked up to it stands, as
    // dmgPlayer knocks the player away from the hitbox's centre.
    static dmgPlayer Hitbox(string name, GameObject owner, float x, float width, float height, GameObject impact)
    {
        GameObject go = Make(name, x, 0, owner.transform);
        // The hitbox starts disabled and only hurts during the windows that Swing opens.
        Box(go, width, height, true).enabled = false;
        dmgPlayer dmg = go.AddComponent<dmgPlayer>();
        dmg.impact = impact;
        dmg.mainObject = owner;
        return dmg;
    }

    static GameObject Enemy(string name, float x, float y, float width, float height, int health, bool facingRight)
    {
        GameObject go = Make(name, x, y, null, "Enemy");
        // An x scale of -1 mirrors the enemy to face left. Every enemy in Level 1 passes false, so
        // all of them start facing left, towards the player's side.
        go.transform.localScale = new Vector3(facingRight ? 1 : -1, 1, 1);
        Box(go, width, height);
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        EnemyHealth enemyHealth = go.AddComponent<EnemyHealth>();
        enemyHealth.maxhealth = health;
        return go;
    }

    static void MainMenu()
    {
        GameObject prefabs = Make("Prefabs", 0, 0);
        // Children of an inactive root are never active in the hierarchy, so prefabs get no Awake,
        // Start or Update and their animation events are skipped. Clones copy each object's own
        // active flag, and a prefab's own flag is true, so a clone made outside this root runs
        // normally.
        prefabs.SetActive(false);

        GameObject canvas = Make("Canvas", 0, 0);
        canvas.AddComponent<Canvas>();
        LevelScript levelScript = canvas.AddComponent<LevelScript>();
        // The level button is a prefab with an empty label. Print skips empty texts, so only its
        // clones' text, if set, shows.
        levelScript.levelButton = MakeButton("LevelButton", "", prefabs.transform);

        Button play = MakeButton("Play", "Play", canvas.transform);
        Button reset = MakeButton("Reset Abilities", "Reset Abilities", canvas.transform);
        reset.gameObject.AddComponent<ResetAbilitiesButton>();
        Button quit = MakeButton("Quit", "Quit", canvas.transform);
        quit.gameObject.AddComponent<QuitButton>();
        PlayGame playGame = play.gameObject.AddComponent<PlayGame>();
        // Play is left out of the list that PlayGame receives; only Reset and Quit are in it.
        playGame.mainMenuButtons = new List<Button> { reset, quit };
    }

    static void Level1()
    {
        GameObject prefabs = Make("Prefabs", 0, 0);
        prefabs.SetActive(false);
        Transform p = prefabs.transform;

        // Scenery: the ground, walls at both ends.
        Box(Make("Ground", 28, -0.5f, null, "Ground"), 70, 1);
        // The ground box spans x -7 to 63, with its top at y 0. Each wall is 2 high on that floor,
        // spanning y 0 to 2, and the left one stands 2 units behind the player's start.
        Box(Make("LeftWall", -2, 1, null, "wall"), 0.2f, 2);
        Box(Make("RightWall", 40, 1, null, "wall"), 0.2f, 2);

        // Effects
        GameObject impact = Particle("Impact", p);
        GameObject manaParticle = Particle("ManaParticle", p);
        GameObject hitMark = Make("HitMark", 0, 0, p);
        hitMark.AddComponent<hitmark>();
        Animator hitMarkAnim = hitMark.AddComponent<Animator>();
        // The "" parameter fires when the animator first starts, so each active copy of HitMark
        // gets activate at once and destroy 0.3 s later.
        Message(hitMarkAnim, "", 0, "activate");
        Message(hitMarkAnim, "", 0.3f, "destroy");

        // The spells' prefabs, each with the AbilityInfo that the spell book shows.
        GameObject fireball = Make("Fireball", 0, 0, p);
        Box(fireball, 0.2f, 0.2f, true);
        // Zero gravity keeps the fireball on a straight line instead of falling.
        fireball.AddComponent<Rigidbody2D>().gravityScale = 0;
        fireball.AddComponent<AudioSource>();
        fireball.AddComponent<moveFireball>();
        Info(fireball, "Fireball", "Shoots a fireball that burns the first enemy it hits", 10, "F");

        GameObject beam = Make("BatBeam", 0, 0, p);
        // The beam is a trigger capsule, so it overlaps enemies rather than pushing them.
        beam.AddComponent<CapsuleCollider2D>().isTrigger = true;
        beam.AddComponent<AudioSource>();
        BatDmg batDmg = beam.AddComponent<BatDmg>();
        batDmg.damage = 2;
        batDmg.dmgCooldown = 0.3f;
        // The bat beam's hit effect is the same HitMark prefab the sword uses.
        batDmg.hitEffect = hitMark;
        Particle("Bats", beam.transform);
        Info(beam, "Bat Beam", "A stream of bats that bites every enemy in its way", 5, "B");

        GameObject healParticle = Particle("HealEffect", p);
        Info(healParticle, "Heal", "Restores 10 health", 10, "H");

        // The player
        GameObject player = Make("Player", 0, 0.25f, null, "Player");
        // A 0.5-high box centred at y 0.25 puts the player's feet exactly on the ground's top at y
        // 0.
        Box(player, 0.3f, 0.5f);
        player.AddComponent<Rigidbody2D>();
        Animator anim = player.AddComponent<Animator>();
        AudioSource audio = player.AddComponent<AudioSource>();
        CharacterMovemnet movement = player.AddComponent<CharacterMovemnet>();
        movement.maxJumps = 1;
        movement.jumpCoolDown = 0.3f;
        movement.jumpSound = audio;
        CharacterStats stats = player.AddComponent<CharacterStats>();
        stats.maxHealth = 100;
        stats.maxMana = 100;

        // The weapon sits 0.3 ahead of the player's centre. Its Weapon tag is what other scripts
        // can find it by.
        GameObject weapon = Make("Weapon", 0.3f, 0, player.transform, "Weapon");
        BoxCollider2D weaponBox = Box(weapon, 0.35f, 0.4f, true);
        weaponBox.enabled = false;
        Attack attack = weapon.AddComponent<Attack>();
        attack.parent = player;
        attack.impact = impact;
        // Attack gets HitMark through both hitmark and hitEffect.
        attack.hitmark = hitMark;
        attack.hitEffect = hitMark;
        attack.manaParticle = manaParticle;
        attack.manaPerHit = 5;
        attack.effectEmittPoint = Make("EffectPoint", 0.15f, 0, weapon.transform).transform;

        standardAttack1 standard = player.AddComponent<standardAttack1>();
        standard.attackSpeed = 0.4f;
        standard.Weapon = weapon;
        standard.damage = 10;

        ShootFireball shoot = player.AddComponent<ShootFireball>();
        // A disabled component gets neither Start nor Update until something enables it. The same
        // holds for BatBeam and Heal below, while the standard attack and Dash run from the start.
        shoot.enabled = false;
        shoot.manaCost = 10;
        shoot.cooldown = 0.5f;
        shoot.Emittpoint = Make("FireballPoint", 0.25f, 0.05f, player.transform);
        // Projectile points at the prefab under the inactive root, not at a live object.
        shoot.Projectile = fireball.transform;

        BatBeam batBeam = player.AddComponent<BatBeam>();
        batBeam.enabled = false;
        batBeam.manaCost = 5;
        batBeam.cooldown = 1;
        batBeam.beamSystem = beam;
        batBeam.spawnPoint = Make("BeamPoint", 0.2f, 0.05f, player.transform);
        batBeam.Projectile = beam.transform;

        Heal heal = player.AddComponent<Heal>();
        heal.enabled = false;
        heal.manaCost = 10;
        heal.cooldown = 1;
        heal.healParticle = healParticle;
        heal.statScript = stats;
        heal.Projectile = healParticle.transform;

        Dash dash = player.AddComponent<Dash>();
        // Ten dash frames at 0.02 s per frame last 0.2 s of game time.
        dash.dashFramesMax = 10;
        dash.dashCD = 1;
        dash.dashRayPoint = Make("DashRayPoint", 0, 0, player.transform).transform;
        dash.effect = Particle("DashEffect", player.transform).GetComponent<ParticleSystem>();
        dash.Projectile = dash.effect.transform;
        // Dash's book entry lives on its effect object and shows a cost of 0.
        Info(dash.effect.gameObject, "Dash", "A burst of speed; nothing hurts you meanwhile", 0, "K");

        // After standardAttack1 fires, the weapon collider is on from 0.06 s to 0.3 s, that is
        // from frame 3 to frame 15 at 0.02 s a frame.
        Swing(anim, "standardAttack1", weaponBox, 0.06f, 0.3f);
        Message(anim, "fireball", 0.2f, "spawnFireball");
        Message(anim, "batBeam", 0.1f, "spawnBatBeam");
        Message(anim, "healTrigger", 0.3f, "heal");

        // Game manager and camera
        GameObject gm = Make("GM", 0, 0, null, "GM");
        gm.AddComponent<AbilityManager>();
        // GM carries the ability and main controllers and is found by its GM tag.
        gm.AddComponent<MainController>();
        GameObject cam = Make("Main Camera", 0, 1);
        // The camera starts at y 1 with the player assigned directly, not looked up.
        cam.AddComponent<cameraScript>().Player = player;

        // HUD
        GameObject hud = Make("HUD", 0, 0);
        hud.AddComponent<Canvas>();
        HealthbarUI healthbar = hud.AddComponent<HealthbarUI>();
        healthbar.healthScript = stats;
        // Names ending in "Bar" are what Print lists with their fill amount. HealthBar, ManaBar
        // and BossBar qualify; the number labels do not.
        healthbar.bar = Make("HealthBar", 0, 0, hud.transform).AddComponent<Image>();
        healthbar.mana = Make("ManaBar", 0, 0, hud.transform).AddComponent<Image>();
        healthbar.healthNumber = Label("HealthNumber", "", hud.transform);
        healthbar.manaNumber = Label("ManaNumber", "", hud.transform);
        stats.powerUpText = Label("PowerUpText", "", hud.transform);

        // Spell book: one block per unlocked spell, children 1-5 thumbnail, title, description, mana cost, key.
        GameObject block = Make("SpellBlock", 0, 0, p);
        block.AddComponent<Image>();
        // Background is added first so it becomes child 0, which places Thumbnail through Key at
        // children 1 to 5.
        Make("Background", 0, 0, block.transform).AddComponent<Image>();
        Make("Thumbnail", 0, 0, block.transform).AddComponent<Image>();
        Label("Title", "", block.transform);
        Label("Description", "", block.transform);
        Label("ManaCost", "", block.transform);
        Label("Key", "", block.transform);
        GameObject book = Make("SpellBook", 0, 0, null, "SpellBook");
        // The book's canvas starts disabled, so Print treats every text under it as hidden until
        // the canvas is enabled.
        book.AddComponent<Canvas>().enabled = false;
        GameObject panel = Make("SpellPanel", 0, 0, book.transform, "AbilityDependant");
        panel.AddComponent<SpellBlockManager>().block = block.GetComponent<Image>();

        // Splash screen shown at death
        GameObject splash = Make("SplashScreen", 0, 0, null, "SplashScreen");
        splash.AddComponent<Canvas>();
        splash.AddComponent<Respawn>();
        Label("Title", "YOU DIED", splash.transform);
        // The death screen's buttons carry the tags Respawn and Menu, which scripts can look them
        // up by.
        MakeButton("Respawn", "Respawn", splash.transform, "Respawn");
        MakeButton("Menu", "Menu", splash.transform, "Menu");

        // Along the way: a target dummy, the three pickups, a sheep, a spearman and a tiny reaper.
        GameObject dummy = Enemy("TargetDummy", 2.5f, 0.3f, 0.3f, 0.6f, 30, false);
        // The dummy and the spearman get a Rigidbody2D along with knockBackable; the sheep,
        // reaper, gladiator and dragon have none.
        dummy.AddComponent<Rigidbody2D>();
        dummy.GetComponent<EnemyHealth>().knockBackable = true;
        dummy.GetComponent<EnemyHealth>().animationUponDeath = true;
        dummy.AddComponent<TargetdummyAI>();
        // The dummy's destroyTargetdummy message arrives 0.5 s after DeathAnim fires.
        Message(dummy.GetComponent<Animator>(), "DeathAnim", 0.5f, "destroyTargetdummy");

        // The pickups sit at x 4, 5 and 6, between the dummy at 2.5 and the sheep at 8. They are
        // 0.25 up, so their 0.3 boxes reach the ground.
        Pickup("FireballPickup", 4, 0.25f).AddComponent<FireballPowerUpPickup>();

        PowerUp beamPowerUp = Pickup("BatBeamPickup", 5, 0.25f).AddComponent<PowerUp>();
        beamPowerUp.AbilityToUnlock = "BatBeam";
        beamPowerUp.TextToShow = "YOU PICKED UP THE BAT BEAMNEWLINEHOLD 'B' TO CHANNEL IT";

        BasePowerUp healPowerUp = Pickup("HealPickup", 6, 0.25f).AddComponent<BasePowerUp>();
        healPowerUp.AbilityToUnlock = "Heal";
        healPowerUp.TextToShow = "YOU LEARNED TO HEALNEWLINEPRESS 'H' TO HEAL";

        GameObject sheep = Enemy("Sheep", 8, 0.2f, 0.4f, 0.4f, 10, false);
        sheep.GetComponent<EnemyHealth>().animationUponDeath = true;
        sheep.GetComponent<EnemyHealth>().turnOnDmgTaken = false;
        sheep.AddComponent<SheepAI>();
        Message(sheep.GetComponent<Animator>(), "DeathAnim", 0.5f, "destroySheep");

        GameObject spear = Make("Spear", 0, 0, p);
        Box(spear, 0.3f, 0.06f, true);
        spear.AddComponent<Rigidbody2D>().gravityScale = 0;
        spear.AddComponent<moveSpear>();
        dmgPlayer spearDmg = spear.AddComponent<dmgPlayer>();
        spearDmg.damage = 10;
        spearDmg.knocksBack = true;
        spearDmg.impact = impact;
        // The thrown spear is removed on impact. Its knockback uses the spear's own position,
        // having no mainObject.
        spearDmg.destroyOnImpact = true;

        GameObject spearMan = Enemy("Spearman", 11, 0.3f, 0.3f, 0.6f, 40, false);
        spearMan.AddComponent<Rigidbody2D>();
        spearMan.GetComponent<EnemyHealth>().knockBackable = true;
        spearMan.GetComponent<EnemyHealth>().animationUponDeath = true;
        spearManAI spearManAI = spearMan.AddComponent<spearManAI>();
        spearManAI.cooldown = 1;
        // The spearman attacks at most once a second and rethinks once a second.
        spearManAI.DecisionCooldown = 1;
        sprearThrow thrower = spearMan.AddComponent<sprearThrow>();
        thrower.projectile = spear;
        // Spears leave from 0.25 ahead and 0.1 up on the spearman.
        thrower.point = Make("SpearPoint", 0.25f, 0.1f, spearMan.transform);
        dmgPlayer spearHit = Hitbox("SpearHitbox", spearMan, 0.15f, 0.6f, 0.3f, impact);
        spearHit.damage = 10;
        spearHit.knocksBack = true;
        Animator spearAnim = spearMan.GetComponent<Animator>();
        // The spear hitbox is live from 0.15 s to 0.35 s after closeRangeAttack.
        Swing(spearAnim, "closeRangeAttack", spearHit.GetComponent<Collider2D>(), 0.15f, 0.35f);
        // ThrowSpear is both the parameter and the message: 0.3 s after the trigger, the spearman
        // receives ThrowSpear.
        Message(spearAnim, "ThrowSpear", 0.3f, "ThrowSpear");
        Message(spearAnim, "DeathAnim", 0.6f, "destroySpearman");

        GameObject reaper = Enemy("TinyReaper", 14, 0.6f, 0.3f, 0.3f, 20, false);
        // The reaper's 0.3-high box centred at 0.6 leaves it hovering 0.45 above the ground.
        TinyReaperAI reaperAI = reaper.AddComponent<TinyReaperAI>();
        reaperAI.closeRangeDist = 0.3f;
        reaperAI.longRangeDist = 1.5f;
        dmgPlayer scythe = Hitbox("Scythe", reaper, 0.2f, 0.3f, 0.3f, impact);
        scythe.damage = 5;
        Swing(reaper.GetComponent<Animator>(), "Swing", scythe.GetComponent<Collider2D>(), 0.1f, 0.3f);

        // The gladiator's arena: the gate's trigger is inside, its entrance and exit are walls.
        GameObject gate = Make("Gate", 19.5f, 0);
        // The offset lifts the trigger's centre to y 1, so it spans y 0 to 2 like the walls.
        Box(gate, 0.5f, 2, true).offset = new Vector2(0, 1);
        Animator gateAnim = gate.AddComponent<Animator>();
        gateScript gateScript = gate.AddComponent<gateScript>();
        BoxCollider2D entrance = Box(Make("Entrance", -1.5f, 1, gate.transform, "wall"), 0.2f, 2);
        // With Gate at 19.5, Entrance stands at x 18 and Exit at x 26, enclosing the gladiator at
        // 23.
        BoxCollider2D exit = Box(Make("Exit", 6.5f, 1, gate.transform, "wall"), 0.2f, 2);
        gateScript.OpenCheckEmitt = Make("OpenCheck", -1.5f, 0.25f, gate.transform).transform;
        gateScript.spotlight = Make("Spotlight", 3, 2, gate.transform).AddComponent<Light>();
        // The spotlight starts off; Print lists only enabled lights as on.
        gateScript.spotlight.enabled = false;
        // Open lifts the entrance 0.2 s after it fires and Close restores it; OpenExit only ever
        // removes the exit.
        Host.AddEvent(gateAnim, "Open", 0.2f, go => entrance.enabled = false);
        Host.AddEvent(gateAnim, "Close", 0.2f, go => entrance.enabled = true);
        Host.AddEvent(gateAnim, "OpenExit", 0.2f, go => exit.enabled = false);

        GameObject glad = Enemy("Gladiator", 23, 0.35f, 0.35f, 0.7f, 60, false);
        GladAI gladAI = glad.AddComponent<GladAI>();
        gladAI.closeRangeDist = 0.4f;
        gladAI.mediumRangeDist = 1.2f;
        gladAI.longRangeDist = 4;
        gladAI.cooldown = 1;
        gladAI.DecisionCooldown = 1;
        gladAI.Arena = gate;
        dmgPlayer sword = Hitbox("Sword", glad, 0.2f, 0.7f, 0.4f, impact);
        // The sword's own damage is left at its default.
        sword.DamageCooldown = 0.15f;
        gladAI.weapon = sword.gameObject;
        GameObject shield = Make("Shield", 0, 0, glad.transform, "Effect");
        Box(shield, 0.1f, 0.3f, true);
        // Teleport on the shield is told the gladiator as its top parent. The shield is tagged
        // Effect and has no dmgPlayer of its own.
        shield.AddComponent<ShieldTeleport>().TopHierchyParent = glad;
        Animator gladAnim = glad.GetComponent<Animator>();
        Collider2D swordBox = sword.GetComponent<Collider2D>();
        Swing(gladAnim, "Strike", swordBox, 0.2f, 0.4f);
        // One TripleStrike trigger schedules all six events, giving three separate windows: 0.1 to
        // 0.2, 0.3 to 0.4 and 0.5 to 0.6 s.
        Swing(gladAnim, "TripleStrike", swordBox, 0.1f, 0.2f);
        Swing(gladAnim, "TripleStrike", swordBox, 0.3f, 0.4f);
        Swing(gladAnim, "TripleStrike", swordBox, 0.5f, 0.6f);
        // The shield flies out to 3 ahead and comes back, a frame's step at a time, so it touches
        // whoever stands in its way.
        for (int i = 0; i <= 15; i++)
        {
            // The vector is made inside the loop so each closure keeps its own step. Outbound,
            // step i is set at 0.2 + 0.02i, reaching 3.0 at 0.5 s. It is held there until 0.9 s,
            // then walked back to 0 at 1.2 s.
            Vector3 ahead = new Vector3(i * 0.2f, 0);
            Host.AddEvent(gladAnim, "ShieldThrow", 0.2f + i * 0.02f, go => shield.transform.localPosition = ahead);
            Host.AddEvent(gladAnim, "ShieldThrow", 1.2f - i * 0.02f, go => shield.transform.localPosition = ahead);
        }

        // The dragon behind the boss trigger, and the invisible wall behind it.
        GameObject invisWall = Make("InvisibleWall", 36, 1, null, "wall");
        // The invisible wall at x 36 stands between the dragon at 34 and the right wall at 40.
        Box(invisWall, 0.2f, 2);

        GameObject dragon = Enemy("Dragon", 34, 0.25f, 2, 2, 100, false);
        // The 2 by 2 box centred 0.75 above the dragon's y of 0.25 spans y 0 to 2 on the ground.
        dragon.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0.75f);
        dragon.GetComponent<EnemyHealth>().animationUponDeath = true;
        dragon.GetComponent<EnemyHealth>().turnOnDmgTaken = false;
        DragonAI dragonAI = dragon.AddComponent<DragonAI>();
        dragonAI.cooldown = 1.5f;
        dragonAI.DecisionCooldown = 1;
        dragonAI.BiteCameraSocket = Make("BiteSocket", 0.9f, 0.25f, dragon.transform);
        dragonAI.inFrontCameraSocket = Make("FrontSocket", 0.9f, 0, dragon.transform);
        dragonAI.flameSpawnPoint = Make("FlameSpawn", 1, 0.1f, dragon.transform);
        dragonAI.teleSpawnPoint = Make("TeleSpawn", -3, 0.25f, dragon.transform).transform;
        dragonAI.invisWall = invisWall;

        GameObject breath = Make("FlameBreath", 0, 0, p);
        breath.AddComponent<CapsuleCollider2D>().isTrigger = true;
        dmgPlayer breathDmg = breath.AddComponent<dmgPlayer>();
        breathDmg.damage = 4;
        // Over-time damage of 4 with a 0.3 s cooldown. Flames spawn at 0.3 s and stop at 1.5 s,
        // giving 1.2 s of breath.
        breathDmg.isOverTime = true;
        breathDmg.DamageCooldown = 0.3f;
        breathDmg.impact = impact;
        breathDmg.mainObject = dragon;
        Particle("Flames", breath.transform);
        dragonAI.flameBreathObject = breath;

        // The dash unlock only exists as a prefab the dragon holds through powerUpDrop.
        PowerUp dropPowerUp = Pickup("DragonDrop", 0, 0, p).AddComponent<PowerUp>();
        dropPowerUp.AbilityToUnlock = "Dash";
        dropPowerUp.TextToShow = "THE DRAGON'S SPEED IS YOURSNEWLINEPRESS 'K' TO DASH";
        dragonAI.powerUpDrop = dropPowerUp.gameObject;

        GameObject teleporter = Make("Teleporter", 0, 0, p);
        Box(teleporter, 0.5f, 1, true);
        teleporter.AddComponent<levelTeleport>();
        // The level teleporter is likewise only a prefab referenced by the dragon.
        dragonAI.teleporter = teleporter;

        // One claws hitbox 1 ahead serves Bite, Kick and Slam. Only the open window differs: 0.2
        // to 0.4 s for the first two and 0.4 to 0.6 s for Slam.
        dmgPlayer claws = Hitbox("Claws", dragon, 1, 1.6f, 0.5f, impact);
        claws.damage = 15;
        claws.knocksBack = true;
        // Claws knock back with force 2 where the other hitboxes keep their default.
        claws.knockForce = 2;
        Animator dragonAnim = dragon.GetComponent<Animator>();
        Collider2D clawsBox = claws.GetComponent<Collider2D>();
        Message(dragonAnim, "Flame", 0.3f, "spawnFireBreath");
        Message(dragonAnim, "Flame", 1.5f, "stopFireBreath");
        Swing(dragonAnim, "Bite", clawsBox, 0.2f, 0.4f);
        Swing(dragonAnim, "Kick", clawsBox, 0.2f, 0.4f);
        Swing(dragonAnim, "Slam", clawsBox, 0.4f, 0.6f);
        Message(dragonAnim, "DeathAnim", 1, "destroyDragon");

        // The boss trigger sits at x 30, four units before the dragon.
        GameObject bossTrigger = Make("BossTrigger", 30, 1);
        Box(bossTrigger, 0.5f, 2, true);
        GameObject bossPanel = Make("BossPanel", 0, 0, hud.transform);
        // The boss panel starts inactive, so its BossBarUI gets no Update and its bar and labels
        // are not listed until it is activated.
        bossPanel.SetActive(false);
        bossTrigger.AddComponent<BossFight>().bossPanel = bossPanel;
        BossBarUI bossBar = bossPanel.AddComponent<BossBarUI>();
        bossBar.healthScript = dragon.GetComponent<EnemyHealth>();
        bossBar.panel = bossPanel;
        bossBar.bar = Make("BossBar", 0, 0, bossPanel.transform).AddComponent<Image>();
        bossBar.text = Label("BossName", "DRAGON", bossPanel.transform);
        bossBar.healthNumber = Label("BossHealth", "", bossPanel.transform);
    }
}
