/*
 * Checks the glitch post effects as VolumeComponents, the example that drives Limitless_Glitch1
 * from a Volume, the pipeline asset, and the RenderTexture that follows the window. It also checks
 * scene behaviours after Game.Start or Game.ToLevel. Tests move time forward with Game.Do scripts
 * or Engine.Frame. They read private state by reflection or set it with Build.Set before toggling
 * a component.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Xunit;

// Jobs 14-15: post effects, render pipeline, render texture, small behaviours.
public class EffectsTests
{
    [Fact]
    public void GlitchEffectsAreActiveOnlyWhenEnabledAndKeepTheirRanges()
    {
        VolumeComponent[] effects =
        {
            ScriptableObject.CreateInstance<LimitlessGlitch10>(), ScriptableObject.CreateInstance<LimitlessGlitch11>(),
            ScriptableObject.CreateInstance<LimitlessGlitch12>(), ScriptableObject.CreateInstance<LimitlessGlitch16>(),
            ScriptableObject.CreateInstance<LimitlessGlitch18>(), ScriptableObject.CreateInstance<CustomTexV>(),
            ScriptableObject.CreateInstance<Limitless_Glitch1>()
        };
        // Each effect is expected to start inactive and to stay not tile-compatible. Setting its
        // public enable BoolParameter, reached by reflection, makes it active.
        foreach (VolumeComponent effect in effects)
        {
            var post = (IPostProcessComponent)effect;
            Assert.False(post.IsActive());
            Assert.False(post.IsTileCompatible());
            ((BoolParameter)effect.GetType().GetField("enable").GetValue(effect)).value = true;
            Assert.True(post.IsActive());
        }
        var outline = (LimitlessGlitch10)effects[0];
        // Values outside a parameter's range are expected to be clamped on assignment: width 1
        // becomes 0.5, fade -1 becomes 0, and size 30 becomes 24.
        outline.width.value = 1;
        outline.fade.value = -1;
        Assert.Equal(0.5f, outline.width.value);
        Assert.Equal(0, outline.fade.value);
        var cells = (LimitlessGlitch12)effects[2];
        cells.size.value = 30;
        Assert.Equal(24, cells.size.value);
    }

    [Fact]
    public void ManipulationExampleRerollsTheMultiplierEveryStep()
    {
        Game.ToLevel();
        Limitless_Glitch1 glitch = Game.One<Volume>().profile.components.OfType<Limitless_Glitch1>().Single();
        Assert.True(glitch.active);
        // Single requires the level's profile to hold exactly one Limitless_Glitch1. One wait
        // later, bMultiplier must differ and lie in -2..2.
        float before = glitch.bMultiplier.value;
        Game.Do("wait 1");
        Assert.NotEqual(before, glitch.bMultiplier.value);
        Assert.InRange(glitch.bMultiplier.value, -2, 2);

        var log = new StringWriter();
        TextWriter console = System.Console.Out;
        // Console.Out is swapped for a StringWriter so the example's warning can be read, and it
        // is put back before the assertions run.
        System.Console.SetOut(log);
        var bare = new GameObject("Bare").AddComponent<Volume>();
        bare.profile = ScriptableObject.CreateInstance<VolumeProfile>();
        bare.gameObject.AddComponent<GlitchEffectsManipulationExample>().volume = bare;
        // One example has a Volume whose new profile lacks Glitch1, and the other has no volume at
        // all; the log is expected to contain the warning after one frame.
        new GameObject("NoVolume").AddComponent<GlitchEffectsManipulationExample>();
        Engine.Frame();
        System.Console.SetOut(console);
        Assert.Contains("Add Glitch1 effect to your Volume component to make Manipulation Example work", log.ToString());
    }

    [Fact]
    public void PipelineAssetLoadsAndTextureFollowsTheWindow()
    {
        Game.ToLevel();
        Assert.Same(Prefabs.Pipeline, GraphicsSettings.renderPipelineAsset);
        new GameObject("Empty").AddComponent<AutoLoadPipelineAsset>();
        Assert.Same(Prefabs.Pipeline, GraphicsSettings.renderPipelineAsset);

        var view = Game.One<RenderTextureAutoResolution>();
        // Reading the private field checks the very RenderTexture the component owns; it starts at
        // the Screen stub's 1920 × 1080.
        RenderTexture texture = (RenderTexture)typeof(RenderTextureAutoResolution).GetField("texture", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
        Assert.Equal((1920, 1080), (texture.width, texture.height));
        Game.Do("resize 800 600", "wait 1");
        Assert.Equal((800, 600), (texture.width, texture.height));
        Assert.True(texture.IsCreated());
        // This RenderTexture cannot change size while created, so reaching 64 × 32 after the
        // disable and enable shows that the component released it first.
        Build.Set(view, "autoResolution", false);
        Build.Set(view, "resolution", new Vector2Int(64, 32));
        view.enabled = false;
        view.enabled = true;
        Assert.Equal((64, 32), (texture.width, texture.height));
    }

    [Fact]
    public void CubeTurnsOutlineSizesRagdollTogglesAndHandsGetTheirGoals()
    {
        Game.Start();
        Transform cube = Game.Named<Rotate_Cube>("Cube").transform;
        float turn = cube.eulerAngles.y;
        Game.Do("wait 10");
        // 10 waits are expected to add 10 degrees to the cube's yaw.
        Game.Near(turn + 10, cube.eulerAngles.y);

        Game.ToLevel();
        Assert.Equal(new Vector3(50, 50, 50), Game.One<RoomOutline>().GetComponent<BoxCollider>().size);
        Player player = Game.One<Player>();
        GameObject model = Leviathan.Find.FindChild(player.transform, "Model");
        Animator animator = model.GetComponent<Animator>();
        IKHandler ik = model.GetComponent<IKHandler>();
        Game.Do("wait 1");
        // With both hands active, the right-hand IK weight is 1 at rightHandObj's position and the
        // look weight is HeadLook. Dropping only the left hand keeps the look.
        Assert.Equal(1, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));
        Assert.Equal(ik.rightHandObj.position, animator.GetIKPosition(AvatarIKGoal.RightHand));
        Assert.Equal(ik.HeadLook, animator.lookAtWeight);
        ik.ikLeftActive = false;
        Game.Do("wait 1");
        Assert.Equal(ik.HeadLook, animator.lookAtWeight);
        // With both hands off, the right-hand weight and lookAtWeight are expected to fall to 0.
        ik.ikRightActive = ik.ikLeftActive = false;
        Game.Do("wait 1");
        Assert.Equal(0, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));
        Assert.Equal(0, animator.lookAtWeight);

        RagDoll ragdoll = model.GetComponent<RagDoll>();
        // Ragdoll on disables the Animator and IKHandler. Ragdoll off restores both with the left
        // hand active again, kinematic bodies and disabled box colliders.
        ragdoll.isRagDollState = true;
        Game.Do("wait 1");
        Assert.False(animator.enabled || ik.enabled);
        ragdoll.isRagDollState = false;
        Game.Do("wait 1");
        Assert.True(animator.enabled && ik.enabled && ik.ikLeftActive);
        Assert.True(model.GetComponentInChildren<Rigidbody>().isKinematic);
        Assert.False(model.GetComponentInChildren<BoxCollider>().enabled);
    }
}
