/*
 * Holds three correlation factors as plain doubles with getters and setters, and no range or sign
 * check on what is assigned.
 */
namespace EC7.Models
{
    public class CorrelationSafetyFactors
    {
        private double psiOE;

        private double psiOW;

        private double psiOS;

        public double PsiOE
        {
            get
            {
                return this.psiOE;
            }
            set
            {
                this.psiOE = value;
            }
        }

        public double PsiOW
        {
            get
            {
                return this.psiOW;
            }
            set
            {
                this.psiOW = value;
            }
        }

        public double PsiOS
        {
            get
            {
                return this.psiOS;
            }
            set
            {
                this.psiOS = value;
            }
        }

        /// <summary>
        /// The empty constructor leaves all three factors at 0, so an instance read before it is
        /// filled carries 0 for each one.
        /// </summary>
        public CorrelationSafetyFactors()
        {
        }
    }
}
