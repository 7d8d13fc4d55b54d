/*
 * Gives entities equality and hashing based only on their Guid key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    public class EntityBase : IEquatable<EntityBase>
    {
        [Key,Required]
        public Guid Id { get; set; }

        public bool Equals(EntityBase other)
        {
            return other != null && other.Id == Id;
        }

        public override bool Equals(object obj)
        {
            // Two objects of different subclasses with the same Id also compare equal. The hash is
            // taken from Id too, so the two stay consistent.
            if (ReferenceEquals(obj, this)) return true;
            var other = obj as EntityBase;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
