/*
 * Each test spawns a level player and drives movement, sprint, crouch, jump and look inputs. It
 * then checks the controller status, the animation state, the position and the camera angles. Step
 * measures the average distance per frame over a wait, and the speed checks compare against it.
 * FollowersKeepToTheirTargets checks that the model, the weapon camera and the gun socket track
 * their targets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 5: moving and looking, the animation states and the objects that follow.
public class MoveTests
{
    static Player player;
    static FPScontroller Controller => player.GetComponent<FPScontroller>();
    static CharacterController Body => player.GetComponent<CharacterController>();
    static string Anim => player.GetComponent<FPSAnimController>().anim.currentState;

    static void Spawned()
    {
        Game.ToLevel();
        player = Game.One<Player>();
    }

    static float Step(int frames = 10)
    {
        Vector3 before = player.transform.position;
        Game.Do("wait " + frames);
        // Average distance per frame. At 50 frames a second, the rate the FPS counter shows, a
        // move speed of 5 gives 0.1 and a sprint speed of 8 gives 0.16.
        return Vector3.Distance(before, player.transform.position) / frames;
    }

    [Fact]
    public void WalkSprintCrouchJumpAndStop()
    {
        Spawned();
        Assert.Equal(5, Controller.moveSpeed);
        Assert.Equal(8, Controller.sprintSpeed);
        Assert.Equal(1.5f, Controller.jumpHieght);
        Game.Do("Move 0 1", "wait 150");
        Assert.Equal("walk", Controller.getStatus());
        Assert.Equal("walking forward", Anim);
        Assert.True(player.transform.position.z > 5);
        // 0.9 is half the standing height of 1.8.
        Game.Near(0.9f, player.transform.position.y);
        float walk = Step();
        Game.Near(0.1f, walk);

        Game.Do("Sprint", "wait 150");
        Assert.Equal("sprint", Controller.getStatus());
        Assert.Equal("sprint", Anim);
        Game.Near(0.16f, Step());

        Game.Do("Sprint up", "Crouch", "wait 150");
        Assert.Equal("crouch", Controller.getStatus());
        Assert.Equal("Walk Crouching Forward", Anim);
        Game.Near(0.9f, Body.height);
        // Crouching halves the step to 0.05 and drops the centre to 0.45, half the crouched height
        // of 0.9.
        Game.Near(0.05f, Step());
        Game.Near(0.45f, player.transform.position.y);

        Game.Do("Crouch up", "wait 150");
        Game.Near(1.8f, Body.height);
        Game.Do("Move 0 0", "wait 2");
        Assert.Equal("idle", Controller.getStatus());
        // The player still drifts during the first 2 frames after stopping and is still 200 frames
        // later.
        Assert.True(Step(2) > 0.01f);
        Game.Do("wait 200");
        Game.Near(0, Step());
        Assert.Equal("idle", Anim);

        // floors on a ground layer of their own ground the player too
        foreach (BoxCollider floor in Object.FindObjectsOfType<BoxCollider>().Where(b => b.name == "Floor")) floor.gameObject.layer = 8;
        Game.Do("Jump", "wait 15");
        // The jump carries the player above 1.8 within 15 frames, and the player is grounded again
        // by 100 frames later.
        Assert.True(player.transform.position.y > 1.8f);
        Assert.False(Controller.getGrounded());
        Assert.Equal("jump", Anim);
        Game.Do("wait 100");
        Game.Near(0.9f, player.transform.position.y);
        Assert.True(Controller.getGrounded());
    }

    [Fact]
    public void DirectionsPlayTheirStates()
    {
        Spawned();
        (string move, string state)[] cases = { ("0 -1", "walking backward"), ("1 0", "strafe right"), ("-1 0", "strafe left") };
        foreach (var (move, state) in cases)
        {
            Game.Do("Move " + move, "wait 5");
            Assert.Equal(state, Anim);
        }
        Game.Do("Move 0 0", "Crouch", "wait 60");
        Assert.Equal("Crouch Idle", Anim);
        // Sprint while moving backwards keeps the status at walk, but the player still moves.
        Game.Do("Crouch up", "wait 2", "Sprint", "Move 0 -1", "wait 5");
        Assert.Equal("walk", Controller.getStatus());
        Assert.True(Step() > 0.02f);
    }

    [Fact]
    public void LookTurnsBodyAndCameraWithinNinetyDegrees()
    {
        Spawned();
        Transform camera = player.GetComponent<EnterAct>().camera.transform;
        // Look 10 held for 11 frames turns 10 × 11 × 0.4 = 44°. The same input while aiming turns
        // half as far, 22°.
        Game.Do("Look 10 0", "wait 11", "Look 0 0", "wait 5");
        float turn = player.transform.eulerAngles.y;
        Game.Near(44, turn);
        Game.Do("Aim", "Look 10 0", "wait 11", "Look 0 0", "wait 5");
        Game.Near(turn + 22, player.transform.eulerAngles.y);
        Game.Do("Aim up", "Look 0 20", "wait 100");
        // Pitch stops at 270° (-90°) looking one way and at 90° the other, however long the input
        // is held.
        Game.Near(270, camera.localEulerAngles.x);
        Game.Do("Look 0 -20", "wait 200");
        Game.Near(90, camera.localEulerAngles.x);
    }

    [Fact]
    public void FollowersKeepToTheirTargets()
    {
        Spawned();
        Game.Do("Move 1 1", "Look 5 5", "Crouch", "wait 60");
        Transform Part(string name) => Leviathan.Find.FindChild(player.transform, name).transform;
        // Crouched, the model is lowered by half the body height.
        Game.Near(-Body.height / 2, Part("Model").localPosition.y);
        Assert.Equal(Part("Camera").position, Part("WeaponCamera").position);
        Assert.Equal(Part("WeaponHolder").position, Part("GunSocket").position);
        Assert.True(Part("WeaponHolder").rotation == Part("GunSocket").rotation);
    }
}
