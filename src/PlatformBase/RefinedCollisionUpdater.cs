using Base;

namespace PlatformBase
{
    /// <summary>
    /// The collision pass of the hero of a level: the plain pass, after which the hero rides the
    /// solid it stands on (takes it as Parent, so it moves with it) and leaves it when it no longer
    /// stands on it, when riding is on, the hero accepts (OnPreReparent, then OnReparented) and
    /// ParentOnDownCollision allows it.
    /// </summary>
    public class RefinedCollisionUpdater : SimpleCollisionUpdater
    {
        Collidable m_world;
        bool m_ride;

        /// <param name="world">the level the pass runs in</param>
        /// <param name="subject">the hero</param>
        /// <param name="ride">whether the hero rides what it stands on</param>
        public RefinedCollisionUpdater(Collidable world, Collider subject, bool ride)
            : base(subject, subject)
        {
            m_world = world;
            m_ride = ride;
        }

        public Collidable World
        {
            get { return m_world; }
        }

        protected override void Landed(Collidable platform)
        {
            if (!m_ride)
                return;
            Movable target = platform != null && Subject.ParentOnDownCollision() ? platform : null;
            if (target == Subject.Parent)
                return;
            Hero hero = Subject as Hero;
            if (hero != null && !hero.OnPreReparent())
                return;
            if (target == null)
                Subject.Detach();
            else
                Subject.AttachToPlatform(target);
            if (hero != null)
                hero.OnReparented();
        }
    }
}
