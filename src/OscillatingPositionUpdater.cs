/*
 * Moves an object along one axis between two limits using a timed state machine over
 * OscillationState. Each state lasts m_Params.Steps[state] milliseconds; when the timer runs out
 * the state advances, wrapping back to DEFAULT after value 4, and OnReachEnd can also jump to
 * FINISH or DEFAULT. Configure must run with non-null parameters before ResetState or Update,
 * since both read m_Params.Steps.
 */
using Base;

using PlatformBase;
using PlatformBaseDataTypes;

using Microsoft.Xna.Framework;

public sealed class OscillatingPositionUpdater : LinearPositionUpdater
{
    OscillationState m_CurCluster;

    WaypointUpdaterParams m_Params;
    double m_CurTime;
    bool m_IsVertical;
    bool m_IsDECRIncrement;
    float m_CurLimit;

    public OscillatingPositionUpdater(WaypointUpdaterParams nsinp) 
        : base((LinearPositionUpdaterParams)null, true)
    {
        if (nsinp != null)
            Configure(nsinp);
    }

    public void Configure(WaypointUpdaterParams nsinp)
    {
        base.Set(nsinp);
        m_Params = nsinp;

        // True when both limits share a Y, which means movement is along X.
        m_IsVertical = m_Params.Limit1.Y == m_Params.Limit2.Y;
        // True when the moving coordinate decreases from Limit1 to Limit2.
        m_IsDECRIncrement = m_IsVertical ? m_Params.Limit1.X > m_Params.Limit2.X :
            m_Params.Limit1.Y > m_Params.Limit2.Y;
        m_CurLimit = (m_IsVertical) ? m_Params.Limit1.X : m_Params.Limit1.Y;
        // Example: limits at X 100 and 20 give m_CurLimit = 100 − GameTuning.MaxLives, offset from
        // Limit1 toward Limit2.
        m_CurLimit += m_IsDECRIncrement ? -GameTuning.MaxLives : GameTuning.MaxLives;

        ResetState();
    }

    public void ResetState()
    {
        SetParams(OscillationState.DEFAULT);
    }

    public override bool Update(GameTime gt)
    {
        SetPVIncrements(gt);

        // DEFAULT and FINISH hold the object still; the timer above still runs, so a later state
        // can start movement again.
        if (GetCluster() == OscillationState.DEFAULT || GetCluster() == OscillationState.FINISH)
            return false;

        base.Update(gt);

        if (GetCluster() == OscillationState.NORMAL_INCEMENT)
        {
            //Checks whether the limit was exceeded
            float cur_node_position = (m_IsVertical) ? base.Position.X : base.Position.Y;
            bool is_nodeup_reached = (m_IsDECRIncrement) ? cur_node_position < m_CurLimit : cur_node_position > m_CurLimit;

            //If limit was exceeded
            if (is_nodeup_reached)
            {
                // Clamps the moving coordinate to m_CurLimit once it passes it during
                // NORMAL_INCEMENT.
                if (m_IsVertical)
                    PositionX = m_CurLimit;
                else
                    PositionY = m_CurLimit;
            }
        }

        return true;
    }

    public override void OnReachEnd()
    {
        switch (GetCluster())
        {
            // Other states are left unchanged before the base end handling runs.
            case OscillationState.FULL_INCREMENT: SetParams(OscillationState.FINISH); break;
            case OscillationState.NORMAL_DECREMENT: SetParams(OscillationState.DEFAULT); break;
        }

        base.OnReachEnd();
    }

    private void SetPVIncrements(GameTime gt)
    {
        float locElapsedTime = (float)gt.ElapsedGameTime.TotalMilliseconds;
        m_CurTime -= locElapsedTime;
        if (m_CurTime > 0d)
            return;

        int inc = (int)m_CurCluster;
        inc++;
        if (inc >= 5)
            inc = (int)OscillationState.DEFAULT;

        m_CurTime = m_Params.Steps[inc];
        SetParams((OscillationState)inc);
    }

    private OscillationState GetCluster()
    {
        return m_CurCluster;
    }

    private void SetParams(OscillationState icInc)
    {
        m_CurCluster = icInc;
        m_CurTime = m_Params.Steps[(int)m_CurCluster];
    }
}
