/*
 * Tests the level's trigger-driven components, one behaviour per test. Each test builds objects
 * with Make and Spawn, fires Unity trigger messages with Send using a collider tag such as Player,
 * NPCTrigger or HideAndSeekFriend, then advances time with Frame or Engine.Run before it checks
 * activation, animator and text state. Tests that need the shared dialog boxes or the level text
 * open level 1 first, so a LevelsManager exists. The time steps sit on both sides of each
 * component's delay, for example 1.9 s and then 0.2 s around a 2 s wait.
 */
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelObjectTests : GameTest
{
    /// <summary>
    /// Reads the Text on one child of the NPC dialog box; the assertions treat child 0 as the
    /// speaker name and child 1 as the remark.
    /// </summary>
    static string NpcText(LevelsManager lm, int child)
    {
        return lm.NPCDialogBox.transform.GetChild(child).GetComponent<Text>().text;
    }

    [Fact]
    public void ActionTriggerAdvancesTheObjective()
    {
        LevelsManager lm = OpenLevel(1);
        // Next and Footprint2 start inactive so the test can see the trigger switch them on; Hint,
        // Optional and Footprint1 start active so it can see them switched off.
        GameObject next = Make("Next", false), hint = Make("Hint"), optional = Make("Optional"), first = Make("Footprint1"), second = Make("Footprint2", false);
        TriggerHandler trigger = Spawn<TriggerHandler>(t => { t.gameObject.AddComponent<BoxCollider>(); t.nextObj = next; t.optOnTriggerGO = optional; t.hintButton = hint; t.hideHintButton = true; t.footprint1 = first; t.footprint2 = second; t.person = "Ann"; t.isDialogue = true; t.TextToShow = "Go to class"; t.disablSelf = true; });
        // A second trigger shares only the footprints and leaves its other references unset, so
        // the final log check also covers a minimally configured trigger.
        TriggerHandler plain = Spawn<TriggerHandler>(t => { t.gameObject.AddComponent<BoxCollider>(); t.footprint1 = first; t.footprint2 = second; });
        // One frame runs before any trigger message so the spawned components have started.
        Frame();
        Send(trigger, "OnTriggerEnter", "Player");
        // A single Player entry swaps the footprints, reveals the next objective and hides both
        // the optional object and the hint button. Because isDialogue is set, it opens the NPC
        // dialog box rather than the plain dialogue box.
        Assert.True(!first.activeSelf && second.activeSelf && next.activeSelf && !optional.activeSelf && !hint.activeSelf && lm.NPCDialogBox.activeSelf);
        Assert.True(!trigger.GetComponent<BoxCollider>().enabled && !lm.dialogueBox.activeSelf);
        Assert.Equal("Ann", NpcText(lm, 0));
        Send(plain, "OnTriggerEnter", "Player");
        // After two simulated seconds the level text holds TextToShow and the trigger flagged with
        // disablSelf has deactivated itself; the plain trigger, without that flag, stays active.
        Engine.Run(2f);
        Assert.Equal("Go to class", lm.textLevel.text);
        Assert.True(!trigger.gameObject.activeSelf && plain.gameObject.activeSelf);
        Logged("EXCEPTION", 0);
    }

    [Fact]
    public void AutoActionTapsASecondAfterEachEnable()
    {
        // Spawned active, so the one-second countdown starts at once; at 0.95 s no tap has
        // happened yet.
        GameObject go = Spawn<TriggerActionManually>().gameObject;
        Engine.Run(0.95f);
        Logged("SetButtonDown(A)", 0);
        // Crossing 1 s gives the first tap. Toggling the object restarts the countdown, and 1.05 s
        // more gives the second, so two presses and two releases are expected in total.
        Engine.Run(0.1f);
        go.SetActive(false);
        go.SetActive(true);
        Engine.Run(1.05f);
        Logged("SetButtonDown(A)", 2);
        Logged("SetButtonUp(A)", 2);
    }

    [Fact]
    public void NpcTalksAndIdlesWhilePlayerIsInside()
    {
        LevelsManager lm = OpenLevel(1);
        // The NPC gets a splineMove and an Animator because talking pauses its walk and sets
        // isIdle.
        NpcHandler npc = Spawn<NpcHandler>(n => { n.gameObject.AddComponent<splineMove>(); n.gameObject.AddComponent<Animator>(); n.person = "Coach"; n.remarks = "Run!"; });
        Frame();
        // An NPCTrigger entry is ignored; only the Player tag opens the dialog box.
        Send(npc, "OnTriggerEnter", "NPCTrigger");
        Assert.False(lm.NPCDialogBox.activeSelf);
        Send(npc, "OnTriggerEnter", "Player");
        Assert.True(lm.NPCDialogBox.activeSelf);
        Assert.Equal("Run!", NpcText(lm, 1));
        Assert.True(npc.GetComponent<Animator>().GetBool("isIdle") && npc.GetComponent<splineMove>().paused);
        // Leaving reverses everything: the box closes, isIdle clears and the walk resumes.
        Send(npc, "OnTriggerExit", "Player");
        Assert.True(!lm.NPCDialogBox.activeSelf && !(npc.GetComponent<Animator>().GetBool("isIdle") || npc.GetComponent<splineMove>().paused));
    }

    [Fact]
    public void PedestrianStopsAtNpcTriggerAndEndUiFollows()
    {
        LevelsManager lm = OpenLevel(1);
        GameObject walker = Make("Walker"), end = Make("End", false);
        // The walker is already moving before the StopNPC exists, so a pause is observable.
        walker.AddComponent<splineMove>().StartMove();
        StopNPC stop = Spawn<StopNPC>(s => { s.GO = walker; s.endUI = end; s.person = "Guard"; });
        walker.AddComponent<Animator>();
        Frame();
        // A Player entry does not stop the walker; only the NPCTrigger tag does.
        Send(stop, "OnTriggerEnter", "Player");
        Assert.False(walker.GetComponent<splineMove>().paused);
        Send(stop, "OnTriggerEnter", "NPCTrigger");
        Assert.True(walker.GetComponent<splineMove>().paused && lm.NPCDialogBox.activeSelf);
        Assert.Equal("Guard", NpcText(lm, 0));
        // The end UI appears about two seconds after the stop: still hidden at 1.9 s, shown at 2.1
        // s.
        Engine.Run(1.9f);
        Assert.False(end.activeSelf);
        Engine.Run(0.2f);
        Assert.True(end.activeSelf);
    }

    [Fact]
    public void NpcStartsWalkingAfterItsDelay()
    {
        // With a 3 s delay and the mover disabled at spawn, the NPC idles at 2.9 s and walks by
        // 3.1 s.
        NpcStartingScript npc = Spawn<NpcStartingScript>(n => { n.walkStartingDelay = 3; n.gameObject.AddComponent<Animator>(); n.gameObject.AddComponent<splineMove>().enabled = false; });
        Engine.Run(2.9f);
        Assert.True(npc.GetComponent<Animator>().GetBool("isIdle") && !npc.GetComponent<splineMove>().enabled);
        Engine.Run(0.2f);
        Assert.True(!npc.GetComponent<Animator>().GetBool("isIdle") && npc.GetComponent<splineMove>().enabled);
    }

    [Fact]
    public void FriendSwapsPathsBackAndForth()
    {
        GameObject friend = Make("Friend"), path1 = Make("Path1"), path2 = Make("Path2", false), trigger1 = Make("Trigger1"), trigger2 = Make("Trigger2", false), colliders = Make("Colliders1", false);
        // The friend carries two movers; the assertions pair the first with path 1 and the second
        // with path 2.
        splineMove walk1 = friend.AddComponent<splineMove>(), walk2 = friend.AddComponent<splineMove>();
        FriendChangePath zone = Spawn<FriendChangePath>(z => { z.currentPath = 1; z.path1 = path1; z.path2 = path2; z.friend = friend; z.firstPathTrigger = trigger1; z.secondPathTrigger = trigger2; });
        // With currentPath 1, a friend entry moves the friend to path 2: the first mover stops and
        // is disabled, the second starts, the path and trigger objects swap and the zone
        // deactivates itself.
        Send(zone, "OnTriggerEnter", "HideAndSeekFriend");
        Assert.True(!walk1.enabled && !walk1.moving && walk2.enabled && walk2.moving);
        Assert.True(!path1.activeSelf && path2.activeSelf && !trigger1.activeSelf && trigger2.activeSelf && !zone.gameObject.activeSelf);
        // Re-enabling the zone and entering again swaps back, and currentPath reads 1 again.
        zone.gameObject.SetActive(true);
        Send(zone, "OnTriggerEnter", "HideAndSeekFriend");
        Assert.True(walk1.enabled && walk1.moving && !walk2.enabled && !walk2.moving);
        Assert.True(path1.activeSelf && !path2.activeSelf && trigger1.activeSelf && !trigger2.activeSelf && zone.currentPath == 1);
        // With enablePath set, the zone only turns on colliders1 and path1 and stays active
        // itself.
        FriendChangePath only = Spawn<FriendChangePath>(z => { z.enablePath = true; z.colliders1 = colliders; z.currentPath = 1; z.path1 = path1; });
        Send(only, "OnTriggerEnter", "HideAndSeekFriend");
        Assert.True(colliders.activeSelf && path1.activeSelf && only.gameObject.activeSelf);
    }

    [Fact]
    public void DoorOpensForFriendAndClosesWhenBothLeft()
    {
        Animator door = Make("Door").AddComponent<Animator>();
        DoorOpeningScript zone = Spawn<DoorOpeningScript>(d => d.door = door.gameObject);
        // The player alone does not open the door; the friend's entry does.
        Send(zone, "OnTriggerEnter", "Player");
        Assert.False(door.GetBool("openDoorTrigger"));
        Send(zone, "OnTriggerEnter", "HideAndSeekFriend");
        Assert.True(door.GetBool("openDoorTrigger") && door.GetBool("DoorOpen"));
        // DoorOpen is a short pulse, cleared within 0.05 s, while openDoorTrigger stays set.
        Engine.Run(0.05f);
        Assert.False(door.GetBool("DoorOpen"));
        // Closing needs both to have left. The friend's exit alone sets nothing; the player's exit
        // sets DoorClose, which clears shortly after together with both entry flags.
        Send(zone, "OnTriggerExit", "HideAndSeekFriend");
        Assert.False(door.GetBool("DoorClose"));
        Send(zone, "OnTriggerExit", "Player");
        Assert.True(door.GetBool("DoorClose"));
        Engine.Run(0.05f);
        Assert.False(door.GetBool("DoorClose") || zone.isFriendEnter || zone.isPlayerEnter);
    }

    [Fact]
    public void RacingCourtEntranceShowsCheckpoints()
    {
        GameObject footprints = Make("Footprints"), checkpoints = Make("Checkpoints", false), counter = Make("Counter", false);
        // entranceTrigger is the gate itself, so the test can see the gate deactivate.
        RacingCourtEntranceTrigger gate = Spawn<RacingCourtEntranceTrigger>(r => { r.footprints = footprints; r.checkpoints = checkpoints; r.checkpoints_Count = counter; r.entranceTrigger = r.gameObject; });
        // The friend's entry changes nothing. The player's entry hides the footprints, shows the
        // checkpoints and the counter, and disables the gate.
        Send(gate, "OnTriggerEnter", "HideAndSeekFriend");
        Assert.True(footprints.activeSelf);
        Send(gate, "OnTriggerEnter", "Player");
        Assert.True(!footprints.activeSelf && checkpoints.activeSelf && counter.activeSelf && !gate.gameObject.activeSelf);
    }

    [Fact]
    public void CheckpointsCountOnceAndTheFourteenthEndsTheLevel()
    {
        // The LevelsManager sits on an inactive level object; the checkpoints read and raise its
        // Checkpoints_count.
        GameObject level = Make("Level", false), end = Make("End", false);
        LevelsManager lm = level.AddComponent<LevelsManager>();
        Text count = Make("Count").AddComponent<Text>();
        Animator playerAnimator = Make("Player").AddComponent<Animator>();
        disableCheckpoint[] checkpoints = new disableCheckpoint[3];
        for (int i = 0; i < 3; i++)
        {
            // All three checkpoints share one counter text, end object, level and player animator.
            checkpoints[i] = Spawn<disableCheckpoint>(c => { c.gameObject.AddComponent<MeshRenderer>(); c.gameObject.AddComponent<Collider>(); c.Count_Text = count; c.endlevel = end; c.level = level; c.playerAnimator = playerAnimator; });
        }
        // An NPCTrigger entry is not counted, and a repeated Player entry on the same checkpoint
        // counts once, so two checkpoints give "2".
        Send(checkpoints[0], "OnTriggerEnter", "NPCTrigger");
        Send(checkpoints[0], "OnTriggerEnter", "Player");
        Send(checkpoints[0], "OnTriggerEnter", "Player");
        Send(checkpoints[1], "OnTriggerEnter", "Player");
        Assert.Equal("2", count.text);
        Assert.False(checkpoints[0].gameObject.activeSelf);
        // Seeding the count with 13 makes the next checkpoint the fourteenth; its repeated entry
        // still adds nothing, so the text reads "14".
        lm.Checkpoints_count = 13;
        Send(checkpoints[2], "OnTriggerEnter", "Player");
        Send(checkpoints[2], "OnTriggerEnter", "Player");
        Assert.Equal("14", count.text);
        // The fourteenth hides its renderer at once and plays the victory animation; the end
        // screen and the checkpoint's deactivation follow after about two seconds.
        Assert.False(checkpoints[2].GetComponent<MeshRenderer>().enabled);
        Logged("Animator Player plays VictoryJumpFemale");
        Engine.Run(1.9f);
        Assert.False(end.activeSelf);
        Engine.Run(0.2f);
        Assert.True(end.activeSelf && !checkpoints[2].gameObject.activeSelf);
    }

    [Fact]
    public void DistanceHintShowsFarAndNearBands()
    {
        GameObject player = Make("Player"), global = Make("Global"), kept = Make("Kept"), hint = Make("Hint", false);
        Text text = hint.AddComponent<Text>();
        // The first monitor watches a separate target and may disable its global trigger; the
        // second watches the player itself and keeps its global object because
        // canDisableGlobalTrigger is false.
        Spawn<PlayerAndTargetDistance>(p => { p.player = player; p.target = Make("Target"); p.globalTrigger = global; p.text = hint; p.textString = new[] { "Far", "Near" }; });
        Spawn<PlayerAndTargetDistance>(p => { p.player = player; p.target = player; p.globalTrigger = kept; p.text = Make("Other"); p.canDisableGlobalTrigger = false; });
        Frame();
        Assert.True(!global.activeSelf && kept.activeSelf);
        // Each pair places the player at x and gives the expected hint: 15 shows "Far", 7 shows
        // "Near", and 3 and 25 hide it. A null entry means hidden.
        foreach ((float x, string shown) in new[] { (15f, "Far"), (7f, "Near"), (3f, null), (25f, null) })
        {
            player.transform.position = new Vector3(x, 0, 0);
            Frame();
            Assert.Equal(shown != null, hint.activeSelf);
            // When the hint is hidden, shown ?? text.text makes the text check pass whatever the
            // text is.
            Assert.Equal(shown ?? text.text, text.text);
        }
    }

    [Fact]
    public void DialogHidesItselfFiveSecondsAfterEachEnable()
    {
        // The dialog hides itself five seconds after spawning: still visible at 4.9 s, gone at 5.1
        // s.
        GameObject dialog = Spawn<disableSelf>().gameObject;
        Engine.Run(4.9f);
        Assert.True(dialog.activeSelf);
        Engine.Run(0.2f);
        Assert.False(dialog.activeSelf);
        dialog.SetActive(true);
        Engine.Run(3f);
        // Toggling at 3 s restarts the timer. The dialog is still up 4.5 s later (7.5 s after the
        // previous enable), so the earlier countdown did not fire.
        dialog.SetActive(false);
        dialog.SetActive(true);
        Engine.Run(4.5f);
        Assert.True(dialog.activeSelf);
        Engine.Run(0.6f);
        Assert.False(dialog.activeSelf);
    }

    [Fact]
    public void PictureCompareEndsTheLevelOnlyOnAMatch()
    {
        GameObject canvas = Make("Canvas"), stars = Make("Stars", false), end = Make("End", false);
        // Value 2 against selection 3 is a mismatch, so the canvas stays up and the level does not
        // end.
        twoCompareCanvasObjects compare = Spawn<twoCompareCanvasObjects>(c => { c.value = 2; c.selectedValue = 3; c.canvasTwoD = canvas; c.star_particles = stars; c.endlevel = end; });
        compare.CompareClickedValues();
        Assert.True(canvas.activeSelf && !end.activeSelf);
        // Equal values hide the canvas and show both the stars and the end screen.
        compare.selectedValue = 2;
        compare.CompareClickedValues();
        Assert.True(!canvas.activeSelf && stars.activeSelf && end.activeSelf);
    }

    [Fact]
    public void TipCanvasesTurnOnByIndex()
    {
        GameObject first = Make("Tip0", false), second = Make("Tip1", false);
        UIHandler ui = Spawn<UIHandler>(u => u.canvasToDisable = new[] { first, second });
        // Index 1 turns on only the second tip and returns true; index 2 is past the two-element
        // array and returns false.
        Assert.True(ui.disableCanvas(1) && second.activeSelf && !first.activeSelf && !ui.disableCanvas(2));
    }

    [Fact]
    public void CelebrationPlaysOnceThenMainLoopReturns()
    {
        SoundsManager sounds = Spawn<SoundsManager>(s => { s.gameObject.AddComponent<AudioSource>(); s.mainLoop1 = new AudioClip("Loop1"); s.celebrationDance = new AudioClip("Dance"); });
        AudioSource source = sounds.GetComponent<AudioSource>();
        // On spawn the celebration clip plays once without looping.
        Assert.True(source.clip.name == "Dance" && source.isPlaying && !source.loop);
        sounds.OnPause();
        Assert.False(source.isPlaying);
        sounds.OnResume();
        Assert.True(source.isPlaying);
        // Disabling the object switches the source to the main loop clip, played with looping on.
        sounds.gameObject.SetActive(false);
        Assert.True(source.clip.name == "Loop1" && source.isPlaying && source.loop);
    }
}
