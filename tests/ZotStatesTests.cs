/*
 * Checks Zot's shield states by the lines the stub game writes and by the state each machine tick
 * leaves. Machine builds Zot's model with an Animator and optional hand transforms, and Enter
 * captures what one SetState prints. The tests follow summon to EldritchFury, fury to unsummon
 * after five seconds, and unsummon to Idle, with missing hands and no authority as edge cases.
 */
using System;
using System.IO;
using UnityEngine;
using RoR2;
using EntityStates;
using EntityStates.ZotStates;
using Xunit;

public class ZotStatesTests
{
    /// <summary>
    /// These are the effect lines for Machine's hands, with LeftHand at x -1 and any other name at
    /// x 1; the Resources path shows as the effect's name.
    /// </summary>
    const string Vagrant = "effect prefabs/effects/impacteffects/VagrantCannonExplosion at (-1, 1, 0) scale 1";
    const string Fusion = "effect prefabs/effects/impacteffects/FusionCellExplosion at (1, 1, 0) scale 1";

    // Zot's model on a machine; hands is null for a model with no ChildLocator.
    static EntityStateMachine Machine(bool hasAuthority, params string[] hands)
    {
        GameObject model = new GameObject();
        model.AddComponent<Animator>();
        // A null hands array leaves out the ChildLocator, while passing no names gives a locator
        // with no children.
        if (hands != null)
        {
            ChildLocator childLocator = model.AddComponent<ChildLocator>();
            foreach (string hand in hands)
            {
                childLocator.children[hand] = new Transform { position = new Vector3 { x = hand == "LeftHand" ? -1f : 1f, y = 1f } };
            }
        }
        return new EntityStateMachine { hasAuthority = hasAuthority, modelTransform = model.AddComponent<Transform>() };
    }

    // The lines that the stand-in writes as the state is entered.
    static string[] Enter(EntityStateMachine machine, EntityState state)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        machine.SetState(state);
        // Dropping empty entries removes the one left after the final newline.
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void SummonShieldsPlaysShieldsOutAndGoesOnToEldritchFury()
    {
        EntityStateMachine machine = Machine(true, "LeftHand", "RightHand");
        Assert.Equal(new[] { "entered ZotSummonShield", "played ShieldsOut on Shields In Or Out over 5s", Vagrant, Fusion }, Enter(machine, new ZotSummonShield()));
        machine.FixedUpdate();
        Assert.IsType<EldritchFury>(machine.state);
    }

    [Fact]
    public void SummonShieldsSpawnsAtFoundHandsOnlyAndWaitsForAuthority()
    {
        // Fusion as the third line means the missing LeftHand got no effect.
        Assert.Equal(Fusion, Enter(Machine(true, "RightHand"), new ZotSummonShield())[2]);
        Assert.Equal(2, Enter(Machine(true, null), new ZotSummonShield()).Length);
        EntityStateMachine machine = Machine(false);
        machine.SetState(new ZotSummonShield());
        machine.FixedUpdate();
        Assert.IsType<ZotSummonShield>(machine.state);
    }

    [Fact]
    public void EldritchFuryHandsOnToUnSummonShieldAfterFiveSeconds()
    {
        EntityStateMachine machine = Machine(true);
        machine.SetState(new EldritchFury());
        // 249 ticks of 0.02 s bring fixedAge to 4.98, under five seconds.
        for (int tick = 0; tick < 249; tick++)
        {
            machine.FixedUpdate();
        }
        Assert.IsType<EldritchFury>(machine.state);
        // Two more ticks reach 5.00 and 5.02, so the switch is seen even if float rounding leaves
        // the 250-step sum just short of 5.
        machine.FixedUpdate();
        machine.FixedUpdate();
        Assert.IsType<ZotUnSummonShield>(machine.state);
    }

    [Fact]
    public void UnSummonShieldPlaysShieldsInAndReturnsToMain()
    {
        EntityStateMachine machine = Machine(true, "LeftHand", "RightHand");
        Assert.Equal(new[] { "entered ZotUnSummonShield", "played ShieldsIn on Shields In Or Out over 1s", Vagrant, Fusion }, Enter(machine, new ZotUnSummonShield()));
        machine.FixedUpdate();
        Assert.IsType<Idle>(machine.state);
    }
}
