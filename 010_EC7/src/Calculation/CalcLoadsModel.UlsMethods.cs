using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EC7.Models;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            /// <summary>
            /// Fills the table of numbered load-combination formulas for the load kinds set in
            /// nature; at most one of the blocks below applies, since each tests a distinct mix of
            /// the four flags.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void FillMethodsULS610(ref Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> combinations, ELimiteStateNature nature)
            {
                // A licensing feature check; when it returns true the method leaves the table
                // untouched, so callers must cope with an empty dictionary.
                if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(192))
                    return;

                // Each flag counts only if its bit is fully set in nature; other bits of the enum
                // are ignored.
                bool dead = (nature & ELimiteStateNature.DeadLoads) == ELimiteStateNature.DeadLoads;
                bool life = (nature & ELimiteStateNature.LifeLoads) == ELimiteStateNature.LifeLoads;
                bool snow = (nature & ELimiteStateNature.SnowLoads) == ELimiteStateNature.SnowLoads;
                bool wind = (nature & ELimiteStateNature.WindLoads) == ELimiteStateNature.WindLoads;

                // All four load kinds give the full set of keys 1 to 26. Keys n and n+13 share the
                // same formula for n from 1 to 13, so each formula appears twice under different
                // numbers.
                if (dead && life && snow && wind)
                {
                    // Dictionary.Add throws on a duplicate key, so the table must arrive without
                    // these numbers already present; calling this twice on the same table fails.
                    combinations.Add(1, NCKDAJNBPKAHHLKIHKOMNOGHOGFIKPAKAHKM);
                    combinations.Add(2, GGOAECEMBCCKBLOPKCADOIHPDKEBPNPKFEPJ);
                    combinations.Add(3, NKCEBIHHJGMIKMPNMHCKDBIDFAFJDMEGGFMK);
                    combinations.Add(4, LNLOIJPFBENGEJLLPBEKLPGCEKBJIDOKPCFD);
                    combinations.Add(5, EEFCKIDMOIFADLLCINNEONHKFONONOOEMDGA);
                    combinations.Add(6, LEHMCCCKGAMKPFKEEOBPLDAKGNBEDDLLJADF);
                    combinations.Add(7, EEIGGGLGLBIHPEMLMKIBHIOMMEJEBGBPKBAG);
                    combinations.Add(8, FBAFLICHIEHFNBMFNFHHLJAEIFAHIODJJPBG);
                    combinations.Add(9, EMNBDFFPCAFEHGFJAIADFBAENEJFAOEGKOCF);
                    combinations.Add(10, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(11, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(12, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(14, NCKDAJNBPKAHHLKIHKOMNOGHOGFIKPAKAHKM);
                    combinations.Add(15, GGOAECEMBCCKBLOPKCADOIHPDKEBPNPKFEPJ);
                    combinations.Add(16, NKCEBIHHJGMIKMPNMHCKDBIDFAFJDMEGGFMK);
                    combinations.Add(17, LNLOIJPFBENGEJLLPBEKLPGCEKBJIDOKPCFD);
                    combinations.Add(18, EEFCKIDMOIFADLLCINNEONHKFONONOOEMDGA);
                    combinations.Add(19, LEHMCCCKGAMKPFKEEOBPLDAKGNBEDDLLJADF);
                    combinations.Add(20, EEIGGGLGLBIHPEMLMKIBHIOMMEJEBGBPKBAG);
                    combinations.Add(21, FBAFLICHIEHFNBMFNFHHLJAEIFAHIODJJPBG);
                    combinations.Add(22, EMNBDFFPCAFEHGFJAIADFBAENEJFAOEGKOCF);
                    combinations.Add(23, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(24, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(25, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                // Without snow only the formulas free of snow remain, still paired as n and n+13.
                if (dead && life && !snow && wind)
                {
                    combinations.Add(4, LNLOIJPFBENGEJLLPBEKLPGCEKBJIDOKPCFD);
                    combinations.Add(5, EEFCKIDMOIFADLLCINNEONHKFONONOOEMDGA);
                    combinations.Add(10, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(11, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(17, LNLOIJPFBENGEJLLPBEKLPGCEKBJIDOKPCFD);
                    combinations.Add(18, EEFCKIDMOIFADLLCINNEONHKFONONOOEMDGA);
                    combinations.Add(23, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(24, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                // Without wind only the formulas free of wind remain, still paired as n and n+13.
                if (dead && life && snow && !wind)
                {
                    combinations.Add(6, LEHMCCCKGAMKPFKEEOBPLDAKGNBEDDLLJADF);
                    combinations.Add(7, EEIGGGLGLBIHPEMLMKIBHIOMMEJEBGBPKBAG);
                    combinations.Add(10, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(12, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(19, LEHMCCCKGAMKPFKEEOBPLDAKGNBEDDLLJADF);
                    combinations.Add(20, EEIGGGLGLBIHPEMLMKIBHIOMMEJEBGBPKBAG);
                    combinations.Add(23, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(25, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                if (dead && !life && snow && wind)
                {
                    combinations.Add(8, FBAFLICHIEHFNBMFNFHHLJAEIFAHIODJJPBG);
                    combinations.Add(9, EMNBDFFPCAFEHGFJAIADFBAENEJFAOEGKOCF);
                    combinations.Add(11, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(12, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(21, FBAFLICHIEHFNBMFNFHHLJAEIFAHIODJJPBG);
                    combinations.Add(22, EMNBDFFPCAFEHGFJAIADFBAENEJFAOEGKOCF);
                    combinations.Add(24, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(25, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                // Permanent plus imposed loads: formulas 10 and 13, each under both its lower and
                // upper number.
                if (dead && life && !snow && !wind)
                {
                    combinations.Add(10, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(23, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                if (dead && !life && !snow && wind)
                {
                    combinations.Add(11, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(24, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                if (dead && !life && snow && !wind)
                {
                    combinations.Add(12, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(25, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                // Permanent loads alone keep only formula 13, under keys 13 and 26.
                if (dead && !life && !snow && !wind)
                {
                    combinations.Add(13, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                    combinations.Add(26, EEIKFMGDNDIHENMPDHKKPIKJBBDEOFKHDCHI);
                }

                // A single variable load kind without permanent loads gets one key only; any other
                // mix without permanent loads, including none at all, leaves the table empty.
                if (!dead && life && !snow && !wind)
                    combinations.Add(10, ALPGPBENKKECAFICEHFFMAGMNPKFJPPJGBCN);

                if (!dead && !life && snow && !wind)
                    combinations.Add(12, HJABGINCKLACLPDOAIDCAEDOJPPEONOGADEL);

                if (!dead && !life && !snow && wind)
                    combinations.Add(11, JBFDIJIMIGFNNADBIKMCDEELKNKMJMKLFABO);
            }
        }
    }
}
