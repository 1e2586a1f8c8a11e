/*
 * Three enums of player state: ground contact, wall contact and jump kind, each with its own
 * values.
 */
namespace _3D_Platformer
{
    public enum PlayerGroundState
    {
        InAir,
        OnGround,
        OnSlipperyGround
    }

    public enum PlayerWallState
    {
        None,
        MaxX,
        MinX,
        MaxZ,
        MinZ
    }

    public enum PlayerJumpState
    {
        Jump,
        DJump,
        BFlip,
        WallJump
    }
}
