/*
 * Drives a walker across a tile grid by building a short plan of movement steps and playing it out
 * frame by frame. A plan is rebuilt on landing, when the last step ends, or after the body has not
 * moved for more than 20 updates. Each rebuild reads the tile under the attached Destructible,
 * picks a reachable offset stored in that tile's extra data, and turns it into PathStep entries in
 * logicBlocks. Each Update first applies the current step's motion, then checks its end condition
 * against the body's world position and advances; entering a TO_DOWN step requests a jump. The
 * MoveSpeed mode limits which offsets count as reachable, and static offsets derived from tile
 * size and collision width set where steps end.
 */
using Microsoft.Xna.Framework;
using PlatformBase;
using Microsoft.Xna.Framework.Graphics;
using System;

public sealed partial class WalkerAi : GravityJetPositionUpdater
{
    /// <summary>
    /// One plan step. Kind and Speed tell TriggerAction(GameTime) how to move the body. Layer tells
    /// TriggerLogic whether to request a jump when the step becomes current. Condition, called with
    /// CallParam, ends the step; a null Condition never ends it, so the step lasts until the plan
    /// is rebuilt.
    /// </summary>
    public struct PathStep{
        public StepPhase Layer;
        public StepKind Kind;
        public float Speed;
        public StepCondition Condition;
        public float CallParam;
        public PathStep(StepPhase layer, StepKind kind, float speed, StepCondition condition, float callParam)
        {
            Layer = layer;
            Kind = kind;
            Speed = speed;
            Condition = condition;
            CallParam = callParam;
        }
    }
    /// <summary>
    /// Receives the step's CallParam, a world coordinate compared with the body's position.
    /// </summary>
    public delegate bool StepCondition(float param);

    /// <summary>
    /// Fixed capacity of three; logicBlocksSize counts the steps filled for the current plan.
    /// </summary>
    private PathStep[] logicBlocks = new PathStep[3];
    private int logicBlocksSize;
    /// <summary>
    /// -1 until the first plan is built; both TriggerAction overloads do nothing while it is
    /// negative.
    /// </summary>
    private int currentBlock = -1;
    /// <summary>
    /// Set on the first downward contact so that repeated contacts don't rebuild the plan. It is
    /// cleared when contact ends or a TO_DOWN step starts, so the next landing plans again.
    /// </summary>
    private bool actionStarted;

    private Destructible attachedMovable;
    private Point lastPoint = Point.Zero;
    /// <summary>
    /// Scratch storage for ChooseRandom; its three slots fit the three offsets examined per
    /// direction.
    /// </summary>
    private Point[] possible = new Point[3];
    /// <summary>
    /// Mode read by WhichAccesible; WALL3 allows the widest set of offsets.
    /// </summary>
    private MoveSpeed upperStage = MoveSpeed.WALL3;
    /// <summary>
    /// Position seen at the previous HandleAI call, used for stall detection.
    /// </summary>
    private Point attachedPrevPosition = Point.Zero;

    /// <summary>
    /// Both are set to the collision texture's full size; only the width enters the offsets below.
    /// </summary>
    private int spiderHalfHeight;
    private int spiderHalfWidth;

    /// <summary>
    /// These offsets are shared by all instances. Each constructor call overwrites them from the
    /// tile size and that walker's collision width.
    /// </summary>
    private static int ninetyDegRightOffset;
    private static int ninetyDegLeftOffset;

    private static int oneEightyDegRightOffset;
    private static int oneEightyDegLeftOffset;

    private static int oneEighyY;

    private static int ninetyY;

    private static int twoSeventyDegRightOffset;
    private static int twoSeventyDegLeftOffset;

    private static int threeBlockRightOffset;
    private static int twoBlockLeftOffset;

    private static Random rand = new Random();

    public WalkerAi(Vector2 position, Vector2 speed, float mass,
     Vector2 resistance, float repulse, float additiveSpeed, float maxSpeed,
     Destructible movable)
        : base(position, speed, mass, resistance, repulse, additiveSpeed, maxSpeed)
    {
        this.attachedMovable = movable;
        spiderHalfWidth = attachedMovable.CollisionTex.Width;
        spiderHalfHeight = attachedMovable.CollisionTex.Height;

        // With a tile size of 32 and width 20, this gives ninetyDegRightOffset 10, ninetyY 42,
        // oneEighyY 20, oneEightyDegRightOffset -30, oneEightyDegLeftOffset 32,
        // twoSeventyDegLeftOffset -20, twoSeventyDegRightOffset 6, threeBlockRightOffset 74 and
        // twoBlockLeftOffset -62.
        ninetyDegRightOffset = DungeonLevelManager.TileSize - spiderHalfWidth - 2;
        ninetyDegLeftOffset = 2;

        oneEighyY = DungeonLevelManager.TileSize - spiderHalfWidth + 8;
        ninetyY = 2 * DungeonLevelManager.TileSize - spiderHalfWidth - 2;

        oneEightyDegRightOffset = -DungeonLevelManager.TileSize + 2;
        oneEightyDegLeftOffset = ninetyY - 10;

        twoSeventyDegLeftOffset = oneEightyDegRightOffset + 10;
        // Integer division truncates, so with tile size 33 and width 20 this is 13 / 2 = 6.
        twoSeventyDegRightOffset = (DungeonLevelManager.TileSize - spiderHalfWidth) / 2;

        threeBlockRightOffset = 3 * DungeonLevelManager.TileSize - spiderHalfWidth - 2;

        twoBlockLeftOffset = -2 * DungeonLevelManager.TileSize + 2;
    }

    /// <summary>
    /// Tile offsets (dx, dy) relative to the current tile, named with positive Y as below. They are
    /// compared against the offsets stored in a tile's PointSet.
    /// </summary>
    private static readonly Point left = new Point(-1, 0);
    private static readonly Point right = new Point(1, 0);
    private static readonly Point bottomLeft = new Point(-1, 1);
    private static readonly Point bottomRight = new Point(1, 1);
    private static readonly Point topLeft = new Point(-1, -1);
    private static readonly Point topRight = new Point(1, -1);
    private static readonly Point topLeft2 = new Point(-2, -1);
    private static readonly Point topRight2 = new Point(2, -1);
    private static readonly Point bottomLeft2 = new Point(-2, 1);
    private static readonly Point bottomRight2 = new Point(2, 1);
    private static readonly Point left2 = new Point(-2, 0);
    private static readonly Point left3 = new Point(-3, 0);
    private static readonly Point topLeft3 = new Point(-3, -1);
    private static readonly Point left4 = new Point(-4, 0);
    private static readonly Point right2 = new Point(2, 0);
    private static readonly Point right3 = new Point(3, 0);
    private static readonly Point topRight3 = new Point(3, -1);
    private static readonly Point right4 = new Point(4, 0);
    private static readonly Point top2Left = new Point(-1, -2);
    private static readonly Point top2Right = new Point(1, -2);
    private static readonly Point bottom2Left = new Point(-1, 2);
    private static readonly Point bottom2Right = new Point(1, 2);

    /// <summary>
    /// After the base response, builds a new plan only on the first call with down true since
    /// actionStarted was last cleared.
    /// </summary>
    public override void DownRepulse(Collidable collided, bool down)
    {
        base.DownRepulse(collided, down);
        if (down)
        {
            if (!actionStarted)
            {
                actionStarted = true;
                SpiderWallFallHandler();
            }
        }
        else
        {
            actionStarted = false;
        }
    }

    /// <summary>
    /// The current step's motion is applied before its end condition is checked, so every step gets
    /// at least one frame of input before the base update runs.
    /// </summary>
    public override bool Update(GameTime gameTime)
    {
        TriggerAction(gameTime);
        TriggerAction();
        return base.Update(gameTime);
    }

    /// <summary>
    /// The single replanning entry point, used on landing, on a stall and when the last step ends.
    /// </summary>
    private void SpiderWallFallHandler(){
        UpdateLogicBlocks();
    }

    /// <summary>
    /// Only the tiles directly left and right.
    /// </summary>
    private bool CanMoveToCell(Point cellPosition){
        return cellPosition == left || cellPosition == right;
    }

    /// <summary>
    /// Adds the diagonals, the (±2, ±1) and (±3, -1) offsets, and straight moves of two to four
    /// tiles: 18 offsets in all.
    /// </summary>
    private bool CanMoveToCell2(Point cellPosition){
        return CanMoveToCell(cellPosition) || cellPosition == bottomLeft || cellPosition == bottomRight ||
         cellPosition == topLeft || cellPosition == topRight ||
         cellPosition == topLeft2 || cellPosition == topRight2 ||
         cellPosition == bottomLeft2 || cellPosition == bottomRight2 ||
         cellPosition == left2 || cellPosition == left3 ||
         cellPosition == topLeft3 || cellPosition == left4 ||
         cellPosition == right2 || cellPosition == right3 ||
         cellPosition == topRight3 || cellPosition == right4;
    }

    /// <summary>
    /// Adds the four (±1, ±2) offsets, 22 in all.
    /// </summary>
    private bool CanMoveToCell3(Point cellPosition){
        return CanMoveToCell2(cellPosition) || cellPosition == top2Left || cellPosition == top2Right || 
        cellPosition == bottom2Left || cellPosition == bottom2Right;
    }

    /// <summary>
    /// Point.Zero is rejected first because the planner uses it to mean no target. FLOOR and
    /// unlisted modes accept nothing, which makes ChooseRandom return Point.Zero.
    /// </summary>
    private bool WhichAccesible(Point cellPosition){
        if(cellPosition == Point.Zero){
            return false;
        }

        switch(upperStage){
            case MoveSpeed.FLOOR:
            return false;
            case MoveSpeed.WALL:
            return CanMoveToCell(cellPosition);
            case MoveSpeed.WALL2:
            return CanMoveToCell2(cellPosition);
            case MoveSpeed.WALL3:
            return CanMoveToCell3(cellPosition);
            default:
            return false;
        }
    }

    /// <summary>
    /// When InputX is below zero, examines Point8, Point7 and Point6 of the tile's PointSet;
    /// otherwise, including InputX of zero, it examines Point2, Point3 and Point4. Accessible
    /// offsets are packed from index 0 of possible. The result is Point.Zero for none, the only one
    /// for one, or a uniform pick: with two candidates, rand.Next(0, 2) yields index 0 or 1.
    /// </summary>
    private Point ChooseRandom(Point currentCell){
        PointSet path = GameDataStorage.BinaryState.tiles[currentCell.X][currentCell.Y].extraData;
        int counter;
        if(attachedMovable.InputX < 0){
            counter = 0;
            if(WhichAccesible(path.Point8)){
                possible[counter++] = path.Point8;
            }
            if(WhichAccesible(path.Point7)){
                possible[counter++] = path.Point7;
            }
            if(WhichAccesible(path.Point6)){
                possible[counter++] = path.Point6;
            }
            switch (counter)
            {
                case 0:
                    return Point.Zero;
                case 1:
                    return possible[0];
            }
            
            return possible[rand.Next(0, counter)];
        }

        counter = 0;
        if(WhichAccesible(path.Point2)){
            possible[counter++] = path.Point2;
        }
        if(WhichAccesible(path.Point3)){
            possible[counter++] = path.Point3;
        }
        if(WhichAccesible(path.Point4)){
            possible[counter++] = path.Point4;
        }
        switch (counter)
        {
            case 1:
                return possible[0];
            case 0:
                return Point.Zero;
        }
        
        return possible[rand.Next(0, counter)];
    }

    /// <summary>
    /// Here prevCell is the offset chosen by ChooseRandom, not a previous cell, and cell is the
    /// current tile. The plan restarts at index 0.
    /// </summary>
    private void UpdateLogicBlocks(Point cell, Point prevCell)
    {
        logicBlocksSize = 0;
        currentBlock = 0;

        // Step thresholds are this tile's world coordinates plus the static offsets.
        Point cellPosition = DungeonLevelManager.ToWorldPosition(cell);

        // With no target, or with a target on the side opposite the current input, a first step
        // walks to the tile edge in the input's direction: leftward until X < cellX + 2, rightward
        // until X > cellX + ninetyDegRightOffset.
        if(prevCell == Point.Zero || 
        (prevCell.X > 0 && attachedMovable.InputX < 0f) || 
            (prevCell.X < 0 && attachedMovable.InputX > 0f)){
        if (attachedMovable.InputX < 0f)
        {

            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT, StepKind.UNIFORM, -0.6f,
                                                                                    IsLeftOfX, cellPosition.X + ninetyDegLeftOffset);
        }
        else
        {
            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT, StepKind.ACCELERATE, 0.6f,
                                                                                    IsRightOfX, cellPosition.X + ninetyDegRightOffset);
        }
        }

        // With no target, a second step walks back toward the other edge, so the walker paces the
        // tile, and TriggerAction replans when it ends. With InputX -1, tile X 64 and offset 10,
        // it walks left until X < 66, then right until X > 74.
        if (prevCell == Point.Zero)
        {
            if (attachedMovable.InputX < 0f)
            {
                logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT, StepKind.ACCELERATE, 0.6f,
                                                                                 IsRightOfX, cellPosition.X + ninetyDegRightOffset);
                return;
            }

            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT, StepKind.UNIFORM, -0.6f,
                                                                                        IsLeftOfX, cellPosition.X + ninetyDegLeftOffset);
            return;
        }

        // Every accessible offset has a nonzero X, so any target lands in this branch or in the
        // left branch below.
        if (prevCell.X > 0)
        {
            //right
            if (prevCell == right  || prevCell == bottomRight ||
            prevCell == topRight || prevCell == topRight2 || prevCell == bottomRight2)
            {
                // Upward targets (topRight, topRight2) use TO_DOWN, so entering the step requests
                // a jump; level and downward targets just walk.
                StepPhase spiderLogicJump;
                if(prevCell == topRight || prevCell == topRight2){
                    spiderLogicJump = StepPhase.TO_DOWN;
                } else {
                    spiderLogicJump = StepPhase.TO_RIGHT;
                }

                float jumpTimeRatio;
                int offset;

                // Two-column targets move 1.6 times faster (0.96) and end past cellX +
                // threeBlockRightOffset; one-column targets use 0.6 and cellX + ninetyY.
                if(prevCell == topRight2 || prevCell == bottomRight2){
                    jumpTimeRatio = 1.6f;
                    offset = threeBlockRightOffset;
                } else {
                    jumpTimeRatio = 1f;
                    offset = ninetyY;
                }

                 logicBlocks[logicBlocksSize++] = new PathStep(spiderLogicJump,
                    StepKind.ACCELERATE, jumpTimeRatio * 0.6f, IsRightOfX, cellPosition.X + offset);

            } else if(prevCell == top2Right){
               // Two tiles up. Walk to cellX + twoSeventyDegRightOffset; then a jump step holds
               // SpeedX at 0.01 until the body rises above cellY - TileSize - 5; then an
               // open-ended TO_DOWN step lasts until replanning. Entering each TO_DOWN step calls
               // TestAndHandleJump.
               logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                    StepKind.ACCELERATE, 0.6f, IsRightOfX, cellPosition.X + twoSeventyDegRightOffset);

                logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_DOWN,
                    StepKind.QUADR_ROUND, 0.01f, IsAboveY, cellPosition.Y - DungeonLevelManager.TileSize - 5);

                logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_DOWN,
                    StepKind.ACCELERATE, 0.6f, null, 0);

            } else if(prevCell == right2 || prevCell == topRight3 || 
            prevCell == right3 || prevCell == right4){

                // Speed factor by distance: 0.7 for two columns, 1.4 for three and 2 for four,
                // giving speeds 0.42, 0.84 and 1.2.
                float speedEndJump;
                if(prevCell == right3 || prevCell == topRight3){
                    speedEndJump = 1.4f;
                } else if(prevCell == right4){
                    speedEndJump = 2;
                } else {
                    speedEndJump = 0.7f;
                }

                // Walks until the body drops below cellY + oneEighyY; advancing then starts the
                // open-ended TO_DOWN step, which requests a jump.
                logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                    StepKind.ACCELERATE, speedEndJump * 0.6f, IsBelowY, 
                    cellPosition.Y + oneEighyY);

                logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_DOWN,
                    StepKind.ACCELERATE, speedEndJump * 0.6f, null, 0);
            } else if(prevCell == bottom2Right){

                // Two tiles down. Walk past cellX + oneEightyDegLeftOffset, then hold SpeedX at
                // 0.01 with no end condition.
                logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                    StepKind.ACCELERATE, 0.6f, IsRightOfX, cellPosition.X + oneEightyDegLeftOffset);

                logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                    StepKind.QUADR_ROUND, 0.01f, null, 0);
               
            }

            // Right targets never reach the left cases.
            return;
        }

        //left
        if (prevCell == left || prevCell == topLeft || prevCell == bottomLeft ||
            prevCell == bottomLeft2 || prevCell == topLeft2)
        {
            // Mirrors the right cases with UNIFORM steps, negated speeds and IsLeftOfX thresholds.
            StepPhase spiderLogicJump;
            if(prevCell == topLeft || prevCell == topLeft2){
                spiderLogicJump = StepPhase.TO_DOWN;
            } else {
                spiderLogicJump = StepPhase.TO_RIGHT;
            }

            float jumpTimeRatio;
            int offset;

            // Two-column targets end below cellX + twoBlockLeftOffset at speed 0.96; one-column
            // targets end below cellX + oneEightyDegRightOffset. With tile X 64, tile size 32 and
            // width 20, these are 2 and 34.
            if(prevCell == bottomLeft2 || prevCell == topLeft2){
                jumpTimeRatio = 1.6f;
                offset = twoBlockLeftOffset;
            } else {
                jumpTimeRatio = 1f;
                offset = oneEightyDegRightOffset;
            }

             logicBlocks[logicBlocksSize++] = new PathStep(spiderLogicJump,
                StepKind.UNIFORM, -jumpTimeRatio * 0.6f, IsLeftOfX, cellPosition.X + offset);

        } else if(prevCell == left2 || prevCell == topLeft3 || 
            prevCell == left3  || prevCell == left4)
        {
            // Same speed factors as the right side, negated.
            float speedEndJump;
            if(prevCell == left3 || prevCell == topLeft3){
                speedEndJump = 1.4f;
            } else if(prevCell == left4){
                speedEndJump = 2;
            } else {
                speedEndJump = 0.7f;
            }

            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                StepKind.UNIFORM, -speedEndJump * 0.6f, IsBelowY, 
                cellPosition.Y + oneEighyY);

            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_DOWN,
                StepKind.UNIFORM, -speedEndJump * 0.6f, null, 0);

        } else if(prevCell == top2Left){
             // The first step ends once X falls below cellX + twoSeventyDegRightOffset, the same
             // offset top2Right uses, followed by the rising jump step and the open-ended TO_DOWN
             // step.
             logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                    StepKind.UNIFORM, -0.6f, IsLeftOfX, cellPosition.X + twoSeventyDegRightOffset);

            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_DOWN,
                    StepKind.QUADR_ROUND, -0.01f, IsAboveY, cellPosition.Y - DungeonLevelManager.TileSize - 5);

            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_DOWN,
                    StepKind.UNIFORM, -0.6f, null, 0);

        } else if(prevCell == bottom2Left){
            // Walks until X < cellX + twoSeventyDegLeftOffset, then holds SpeedX at -0.01 until
            // replanning.
            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                    StepKind.UNIFORM, -0.6f, IsLeftOfX, cellPosition.X + twoSeventyDegLeftOffset);

            logicBlocks[logicBlocksSize++] = new PathStep(StepPhase.TO_RIGHT,
                    StepKind.QUADR_ROUND, -0.01f, null, 0);
        }
    }

    /// <summary>
    /// These comparisons are strict against the integer world position, so reaching the exact
    /// threshold does not end a step.
    /// </summary>
    public bool IsRightOfX(float dest){
        return attachedMovable.WorldPosition.X > dest;
    }

    public bool IsLeftOfX(float dest){
        return attachedMovable.WorldPosition.X < dest;
    }

    public bool IsBelowY(float dest){
        return attachedMovable.WorldPosition.Y > dest;
    }

    public bool IsAboveY(float dest){
        return attachedMovable.WorldPosition.Y < dest;
    }

    /// <summary>
    /// Plans from the tile containing the body's world position. A body at or past the row
    /// MapHeight skips replanning and keeps its old plan.
    /// </summary>
    private void UpdateLogicBlocks(){
        Point cellGravityPosition = DungeonLevelManager.ToTileCoordinate(attachedMovable.WorldPosition);
        if(cellGravityPosition.Y >= DungeonLevelManager.MapHeight){
            return;
        }

        // If this tile's extra data is flagged invalid, the tile one column to the right is used
        // instead.
        if(!GameDataStorage.BinaryState.tiles[cellGravityPosition.X][cellGravityPosition.Y].extraData.isValid)
        {
            cellGravityPosition.X = cellGravityPosition.X + 1;
        }

        PlatformsHandler();

        Point cellPosition = ChooseRandom(cellGravityPosition);

        UpdateLogicBlocks(cellGravityPosition, cellPosition);

        // Starts the first step, requesting a jump at once if it is a TO_DOWN step.
        TriggerLogic();
    }

    /// <summary>
    /// Requires attachedMovable to be a PlatformHero, or the cast throws InvalidCastException. A
    /// pending turn request is consumed even when no reversal follows.
    /// </summary>
    private void PlatformsHandler(){
        PlatformHero hero = (PlatformHero)(object)attachedMovable;
        if(!hero.IsTurnRequested()){
            return;
        }
        hero.SetTurn(false);

        Point moversPosition = hero.WorldPosition;
        Point jumpPlatformPosition = hero.GetPlatform().WorldPosition;

        Vector2 diff = new Vector2(jumpPlatformPosition.X - moversPosition.X,
                                    jumpPlatformPosition.Y - moversPosition.Y);
            
        // A negative dot product means the platform lies behind the hero's Direction. The hero
        // then gets a 0.6 input opposite to Hor, horizontal speed is zeroed, and a stored turn of
        // 0 is replaced by the side opposite Hor.
        if(Vector2.Dot(diff, hero.Direction) < 0){ 
            float input = hero.Hor == EHor.RIGHT ? -0.6f : 0.6f;
            SpeedX = 0;
            
            attachedMovable.HandleEntry(input, 0, 0);

            if((int)hero.GetTurn() == 0){
                hero.SetTurn(hero.Hor == EHor.RIGHT ? EHor.LEFT: EHor.RIGHT);
            }
        }
    }

    /// <summary>
    /// Called whenever a step becomes current. TO_DOWN clears actionStarted so the landing after
    /// the jump replans, and asks the body to jump; TO_RIGHT needs nothing extra.
    /// </summary>
    private void TriggerLogic()
    {
        StepPhase logicJumpBlock = logicBlocks[currentBlock].Layer;
        switch (logicJumpBlock)
        {
            case StepPhase.TO_RIGHT:
                break;
            case StepPhase.TO_DOWN:
                actionStarted = false;
                attachedMovable.TestAndHandleJump();
                break;
        }
    }

    /// <summary>
    /// UNIFORM and ACCELERATE both pass the signed speed with the frame's Milliseconds component in
    /// seconds, so a 16 ms frame gives 0.016. QUADR_ROUND instead sets SpeedX directly on every
    /// frame.
    /// </summary>
    private void TriggerAction(GameTime gameTime){
        if(currentBlock < 0){
            return;
        }

        StepKind logicMotionBlock = logicBlocks[currentBlock].Kind;
        float motionData = logicBlocks[currentBlock].Speed;

        switch (logicMotionBlock)
        {
            case StepKind.UNIFORM:
                attachedMovable.HandleEntry(motionData, 0, gameTime.ElapsedGameTime.Milliseconds * 0.001F);
                break;
            case StepKind.ACCELERATE:
                attachedMovable.HandleEntry(motionData, 0, gameTime.ElapsedGameTime.Milliseconds * 0.001F);
                break;
            case StepKind.QUADR_ROUND:
                SpeedX = motionData;
                break;
        }
    }

    /// <summary>
    /// Counts consecutive updates without movement. On the 21st it resets the count, reverses
    /// InputX and replans, returning true so the caller skips this frame's step check; any movement
    /// resets the count.
    /// </summary>
    private bool HandleAI(){
        Point attachedPosition = attachedMovable.WorldPosition;
        bool position_unchanged = attachedPosition == attachedPrevPosition;
        attachedPrevPosition = attachedMovable.WorldPosition;
        if(position_unchanged){
            if(++nonPositionUpdatesCounter > 20){
                nonPositionUpdatesCounter = 0;
                attachedMovable.InputX = -attachedMovable.InputX;
                SpiderWallFallHandler();
                return true;
            }
        } else {
            nonPositionUpdatesCounter = 0;
        }
        return false;
    }

    /// <summary>
    /// Advances when the current step's condition holds: past the last step it replans, otherwise
    /// TriggerLogic starts the next step. Steps without a condition are ended only by replanning on
    /// landing or on a stall.
    /// </summary>
    private void TriggerAction(){
        if(HandleAI()){
            return;
        }

        if(currentBlock < 0){
            return;
        }

        if(logicBlocks[currentBlock].Condition == null){
            return;
        }

        if(logicBlocks[currentBlock].Condition(logicBlocks[currentBlock].CallParam)){
            if(++currentBlock == logicBlocksSize){

                SpiderWallFallHandler();
                return;
            }
            TriggerLogic();
        }
    }

    /// <summary>
    /// Consecutive unchanged-position updates, counted by HandleAI.
    /// </summary>
    private int nonPositionUpdatesCounter;

    /// <summary>
    /// lastPoint is read and written only through these accessors in this class.
    /// </summary>
    public Point GetStartPoint()
    {
        return lastPoint;
    }

    public void SetStartPoint(Point value)
    {
        lastPoint = value;
    }

    public MoveSpeed GetMode()
    {
        return upperStage;
    }

    /// <summary>
    /// Takes effect at the next plan build, when WhichAccesible filters offsets by this mode.
    /// </summary>
    public void SetMode(MoveSpeed value)
    {
        upperStage = value;
    }
}
