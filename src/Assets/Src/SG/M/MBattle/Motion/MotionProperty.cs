/*
 * Read-only interfaces of one property each for battle motion data: aim index, MP change, battler,
 * buff, camp, cure, HP, harm, hit type, ImmHarm, MP, releaser, round, skill, targets and times. A
 * motion class can implement any set of them to expose only the values it carries, and each value
 * can be read through its interface alone without knowing the concrete motion type.
 */
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Motion
{
    public interface PAimIndex
    {

        FormIndex AimIndex { get; }

    }

    public interface PAlterMP
    {
        int AlterMP { get; }
    }

    public interface PBattler
    {
        int Battler { get; }
    }

    public interface PBuff
    {
        int Buff { get; }
    }

    public interface PCamp
    {
        Camp Camp { get; }
    }

    public interface PCure
    {
        int Cure { get; }
    }

    public interface PHP
    {
        int HP { get; }
    }

    public interface PHarm
    {
        int Harm { get; }
    }

    public interface PHitType
    {
        HitType HitType { get; }
    }

    public interface PImmHarm
    {
        int ImmHarm { get; }
    }

    public interface PMP
    {
        int MP { get; }
    }

    public interface PReleaser
    {
        int Releaser { get; }
    }

    public interface PRound
    {
        int Round { get; }
    }

    public interface PSkill
    {
        int Skill { get; }
    }

    public interface PTargets
    {
        IList<int> Targets { get; }
    }

    public interface PTimes
    {
        int Times { get; }
    }
}
