using System.Collections.Generic;
using Base;

namespace PlatformBase
{
    /// <summary>
    /// Keeps the banks of a level (BankList): the level asks it at each update whether the view
    /// changed (EnterUpdate); if so, the banks that are no longer wanted are unloaded and the new
    /// ones it builds (HandleBankCreation) are loaded. The plain manager builds no bank.
    /// </summary>
    public class LevelBankManager
    {
        public LevelBankManager(DynamicLevel level)
        {
            CurrentLevel = (GardenLevel)level;
            BankList = new List<LevelBank>();
        }

        public virtual List<LevelBank> BankList { get; set; }

        public virtual GardenLevel CurrentLevel { get; set; }

        /// <summary>
        /// True when the banks must be looked at this update.
        /// </summary>
        public virtual bool EnterUpdate()
        {
            return true;
        }

        /// <summary>
        /// Builds the banks the level needs now; true when there are any.
        /// </summary>
        public virtual bool HandleBankCreation(out List<Bank> newBankList)
        {
            newBankList = new List<Bank>();
            return false;
        }

        /// <summary>
        /// Unloads the banks that are no longer wanted, then loads the new ones.
        /// </summary>
        internal void UpdateBanks()
        {
            if (!EnterUpdate())
                return;
            for (int i = BankList.Count - 1; i >= 0; i--)
            {
                if (BankList[i].IsBankToUnload())
                {
                    BankList[i].Unload();
                    BankList.RemoveAt(i);
                }
            }
            List<Bank> newBanks;
            if (HandleBankCreation(out newBanks))
            {
                foreach (Bank bank in newBanks)
                {
                    bank.Load();
                    BankList.Add((LevelBank)bank);
                }
            }
        }
    }
}
