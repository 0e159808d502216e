public enum AttackKind
{
    // The four basic kinds index the hero's item slots (0..3); kinds 4..37 are the build kinds,
    // numbered like BlockType 102..135.
    Single,
    Spread,
    Pierce,
    Area,
    DiggerRemover = 13,
    None = 38,
}
