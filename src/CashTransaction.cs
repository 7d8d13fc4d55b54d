/*
 * Records cash moved by a user into or out of a logical account and reports it to the transaction
 * base class as a signed amount. The Direction value sets the sign, while Amount holds the size.
 */
using BririDex.Contracts.Entity.Log;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    public class CashTransaction : AbstractTransaction
    {
        [Required]
        public CashTransferDirection Direction { get; set; }

        [Required]
        public virtual LogAccount LogAccount { get; set; }

        [Required]
        public virtual User User { get; set; }

        [Required]
        public decimal Amount { get; set; }

        public override LogAccount GetLogAccount()
        {
            return LogAccount;
        }

        public override User GetUser()
        {
            return User;
        }

        public override decimal GetAmount()
        {
            // Invest counts as a positive flow and every other direction as negative. For example,
            // Amount 100 gives 100 for Invest and -100 otherwise.
            switch (Direction)
            {
                case CashTransferDirection.Invest:
                    return Amount;
            }
            return -Amount;
        }
    }
}
