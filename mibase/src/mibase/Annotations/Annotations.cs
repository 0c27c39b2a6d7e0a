using System;

namespace mibase.Annotations
{
    /// <summary>
    /// A bit set in which members are combined with a bitwise OR.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Combines Access, Assign and fixed-signature instantiation, which is 1 | 2 | 4 = 7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>Only entity marked with attribute considered used</summary>
        Access = 1,
        /// <summary>Indicates implicit assignment to a member</summary>
        Assign = 2,
        /// <summary>Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.</summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>Indicates implicit instantiation of a type</summary>
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Specify what is considered to be used implicitly when marked with <see cref="ImplicitUseKindFlags"/> or <see cref="ImplicitUseKindFlags"/>
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// By default only the marked entity is considered used, not its members.
        /// </summary>
        Default = Itself,
        /// <summary>
        /// The values are distinct bits, so Itself and Members can be combined. WithMembers is 1 |
        /// 2 = 3.
        /// </summary>
        Itself = 1,
        /// <summary>Members of the type</summary>
        Members = 2,
        /// <summary>Members of the type marked with the attribute are considered used</summary>
        WithMembers = Itself | Members
    }
}
