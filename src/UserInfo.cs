/*
 * Pairs a user ID with a Guid token.
 */
using System;

namespace BririDex.Contracts.Entity
{
    public class UserInfo
    {
        public string UserId { get; set;}

        public Guid Token { get; set; }
    }
}
