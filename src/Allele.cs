/*
 * Wraps one allele string so that alleles compare, hash and print by their text value. Equals,
 * GetHashCode and the == operators all come down to string equality on Value, so two instances
 * holding "A" match in lists and hash sets. WriteToOutputStream appends the raw value with no
 * separator.
 */
using System.Diagnostics;
using System.Text;

namespace FlexQTLDataPrepper
{
    [DebuggerDisplay("Val={Value}")]
    public sealed class Allele : System.IEquatable<Allele>
    {
        public string Value { get; set; }

        public Allele()
        {
        }

        public void WriteToOutputStream(StringBuilder stringBuilder)
        {
            stringBuilder.Append(Value);
        }

        /// <summary>
        /// Returns false for null; otherwise compares Value with string ==, which is ordinal, so
        /// "a" and "A" differ.
        /// </summary>
        public bool Equals(Allele other)
        {
            if (other == null)
            {
                return false;
            }

            if (other.Value == this.Value)
            {
                return true;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Allele);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool operator ==(Allele left, Allele right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(Allele left, Allele right)
        {
            return !(left == right);
        }
    }
}
