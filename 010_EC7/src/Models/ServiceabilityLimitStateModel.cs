/*
 * Holds the serviceability limit state settings: the chosen critical load combination and a note
 * flag. Init puts SLSCriticalLoadCombinations into CriticalLoadCombinations; until it runs, the
 * field holds the enum's default value.
 */
using System;

namespace EC7.Models
{
    public class ServiceabilityLimitStateModel: ModelBase
    {
        // Critical load combination 
        private ECriticalLoadCombinationsServiceability _CriticalLoadCombinations;
        /// <summary>
        /// Critical Load Combinations
        /// </summary>
        public ECriticalLoadCombinationsServiceability CriticalLoadCombinations
        {
            get { return _CriticalLoadCombinations; }
            set { _CriticalLoadCombinations = value; }
        }
        /// <summary>
        /// Init
        /// </summary>
        public bool Init()
        {
            // Init reports true when the assignment completes or throws NullReferenceException,
            // and false for any other exception.
            try
            {
                // ServiceabilityLimitState
                CriticalLoadCombinations = ECriticalLoadCombinationsServiceability.SLSCriticalLoadCombinations;
            }
            catch (NullReferenceException)
            {
                // Nothing to do
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// IsFullNote is an independent flag that Init leaves unchanged, so it stays false until
        /// set.
        /// </summary>
        private bool _IsFullNote;
        /// <summary>
        /// IsFullNote
        /// </summary>
        public bool IsFullNote
        {
            get { return _IsFullNote; }
            set { _IsFullNote = value; }
        }
    }
}
