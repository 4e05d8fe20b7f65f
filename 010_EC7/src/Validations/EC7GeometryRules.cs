/*
 * Validates foundation geometry input against a fixed table of inequality rules, each tied to one
 * footing type. A static constructor fills one shared list once, before Check is first used, and
 * nothing else in the class writes to that list. Check reads the footing type from the model by
 * reflection and keeps the rules registered for that type whose key list names the edited key. It
 * runs those rules in registration order, and the first non-empty string one of them yields ends
 * the search and is returned. An empty result means no matching rule objected; each rule body
 * tests that a difference of dimensions is at least zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EC7.ViewModels;

namespace EC7.Validations
{
    /// <summary>
    /// Holds no instance state. The rule table and the lookup are both static, so every caller sees
    /// the same rules.
    /// </summary>
    public static class EC7GeometryRules
    {
        /// <summary>
        /// Populated only in the static constructor. List order is the order in which Check tries
        /// rules, so moving an entry changes which message wins when two rules fail for the same
        /// edit.
        /// </summary>
        private static List<EC7Rule> ruleset;

        /// <summary>
        /// Runs once, before the first access to the class, so Check never sees a partly built
        /// list. The table holds 40 rules: four for combined footings, seven each for raft and
        /// strap, six each for pad and stepped pad, three each for pile cap and trapezoidal, two
        /// for strip, and one each for circular and wall.
        /// </summary>
        static EC7GeometryRules()
        {
            ruleset = new List<EC7Rule>();
            // Each entry binds a footing type, the keys the rule reads, a predicate over a
            // key-to-value map, a message and a message category. The predicate indexes the map
            // directly, so the map must hold every listed key or the indexer throws
            // KeyNotFoundException. This first shape recurs for nearly every type: half of Br,
            // minus the magnitude of Dn, minus half of hcn, must not go negative.
            ruleset.Add(
                new EC7Rule(SelectionTypes.CombinedFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Math.Abs makes the test indifferent to the sign of Dn. With Br 2.0, Dn
                        // 0.4 and hcn 0.6 the result is 1.0 - 0.4 - 0.3 = 0.3, so the rule passes.
                        // With Dn -0.8 it is 1.0 - 0.8 - 0.3 = -0.1, so it fails; a result of
                        // exactly zero passes.
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Same test as the rule above with hf in place of Br, so the Dn offset is bounded
            // against a second dimension as well.
            ruleset.Add(
                new EC7Rule(SelectionTypes.CombinedFooting, new List<string>()
                    {
                        "hf",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Registered with the same message and category as the two rules above, so a caller
            // cannot tell from the text which of the three failed.
            ruleset.Add(
                new EC7Rule(SelectionTypes.CombinedFooting, new List<string>()
                    {
                        "hf",
                        "Df",
                        "ifLoad",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Here the magnitude of hcn is the offset, and the half-width taken off
                        // belongs to the larger of ifLoad and Df. With hf 3.0, hcn -0.5, ifLoad
                        // 0.4 and Df 1.2 the result is 1.5 - 0.5 - 0.6 = 0.4, a pass. Raising
                        // ifLoad to 2.2 makes that term 1.1 and the result -0.1, a fail.
                        return values["hf"]/2 - Math.Abs(values["hcn"]) -
                               Math.Max(values["ifLoad"], values["Df"])/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.CombinedFooting, new List<string>()
                    {
                        "Do",
                        "Dn",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Only Do is taken as a magnitude; Dn enters with its sign, so a negative
                        // Dn lowers the margin. With Do -0.5, Dn 0.3, hcn 0.4 and ifLoad 0.6 the
                        // result is 0.5 + 0.3 - 0.2 - 0.3 = 0.3, a pass. With Dn -0.3 it becomes
                        // -0.3, a fail.
                        return Math.Abs(values["Do"]) + values["Dn"] - values["hcn"]/2 -
                               values["ifLoad"]/2 >= 0;
                    }, "Columns не пересекаются", RuleEC7MsgType.ColumnsOverlap));
            // Raft footings repeat the four combined-footing tests in the same shapes and add
            // three more, giving seven rules for this type.
            ruleset.Add(
                new EC7Rule(SelectionTypes.RaftFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.RaftFooting, new List<string>()
                    {
                        "hf",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.RaftFooting, new List<string>()
                    {
                        "hf",
                        "Df",
                        "ifLoad",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 - Math.Abs(values["hcn"]) -
                               Math.Max(values["ifLoad"], values["Df"])/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.RaftFooting, new List<string>()
                    {
                        "Br",
                        "Rf",
                        "hitl",
                        "hf",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Unlike the neighbouring rules, Br, hitl and hf are not halved. With Br
                        // 1.2, Rf 0.8, hitl 0.3, hf 1.0 and hcn 0.2 the result is 1.2 - 0.4 + 0.3
                        // - 1.0 - 0.1 = 0.0. That still passes because the comparison is >= 0.
                        return values["Br"] - values["Rf"]/2 + values["hitl"] - values["hf"] - values["hcn"]/2 >= 0;
                    }, "Высота верхней части фундамента должна быть больше либо равна сумме высоты верхней части столбца и половины диаметра загружаемого участка", RuleEC7MsgType.TopPartNotBig));
            // Shares the TopPartNotBig category with the rule above but carries a different
            // message.
            ruleset.Add(
                new EC7Rule(SelectionTypes.RaftFooting, new List<string>()
                    {
                        "Br",
                        "Bc",
                        "Do"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Only the larger of Bc and Do matters. With Br 0.6, Bc 0.4 and Do 0.7 the
                        // result is 0.6 - 0.7 = -0.1, so the rule fails even though Br exceeds Bc.
                        return values["Br"] - Math.Max(values["Bc"], values["Do"]) >= 0;
                    }, "Ширина ростверка должна быть больше ширины колонны", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.RaftFooting, new List<string>()
                    {
                        "Df",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Df 2.0, hcn 0.5 and ifLoad 1.0 give 1.0 - 0.5 - 0.5 = 0.0, a pass at the
                        // boundary; any larger magnitude of hcn fails.
                        return values["Df"]/2 -
                               Math.Abs(values["hcn"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
            // Same formula as the combined-footing rule that reads Do, Dn, hcn and ifLoad, with Dn
            // again taken with its sign.
            ruleset.Add(
                new EC7Rule(SelectionTypes.RaftFooting, new List<string>()
                    {
                        "Do",
                        "Dn",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return Math.Abs(values["Do"]) + values["Dn"] - values["hcn"]/2 -
                               values["ifLoad"]/2 >= 0;
                    }, "Columns не пересекаются", RuleEC7MsgType.ColumnsOverlap));
            // Strap footings get the same seven rules as raft footings, in the same order, so an
            // edit surfaces messages with the same priority for both types.
            ruleset.Add(
                new EC7Rule(SelectionTypes.StrapFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.StrapFooting, new List<string>()
                    {
                        "hf",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.StrapFooting, new List<string>()
                    {
                        "hf",
                        "Df",
                        "ifLoad",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 - Math.Abs(values["hcn"]) -
                               Math.Max(values["ifLoad"], values["Df"])/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Same unhalved sum as the matching raft rule; the boundary case Br 1.2, Rf 0.8, hitl
            // 0.3, hf 1.0, hcn 0.2 passes here too.
            ruleset.Add(
                new EC7Rule(SelectionTypes.StrapFooting, new List<string>()
                    {
                        "Br",
                        "Rf",
                        "hitl",
                        "hf",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"] - values["Rf"]/2 + values["hitl"] - values["hf"] - values["hcn"]/2 >= 0;
                    }, "Высота верхней части фундамента должна быть больше либо равна сумме высоты верхней части столбца и половины диаметра загружаемого участка", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.StrapFooting, new List<string>()
                    {
                        "Br",
                        "Bc",
                        "Do"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"] - Math.Max(values["Bc"], values["Do"]) >= 0;
                    }, "Ширина ростверка должна быть больше ширины колонны", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.StrapFooting, new List<string>()
                    {
                        "Df",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Df"]/2 -
                               Math.Abs(values["hcn"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.StrapFooting, new List<string>()
                    {
                        "Do",
                        "Dn",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return Math.Abs(values["Do"]) + values["Dn"] - values["hcn"]/2 -
                               values["ifLoad"]/2 >= 0;
                    }, "Columns не пересекаются", RuleEC7MsgType.ColumnsOverlap));
            // Strip footings have only the two offset checks on Br and hf. An edit to any other
            // key finds no rule for this type, and Check returns an empty string.
            ruleset.Add(
                new EC7Rule(SelectionTypes.StripFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.StripFooting, new List<string>()
                    {
                        "hf",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Stepped pad footings have six rules: two offset checks, then four bounds between
            // pairs or triples of dimensions.
            ruleset.Add(
                new EC7Rule(SelectionTypes.SteppedPadFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.SteppedPadFooting, new List<string>()
                    {
                        "hf",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Carries the TopPartNotBig category, which the next rule also uses with a different
            // message.
            ruleset.Add(
                new EC7Rule(SelectionTypes.SteppedPadFooting, new List<string>()
                    {
                        "B",
                        "hitl"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // A plain difference: B 1.0 with hitl 1.2 gives -0.2 and fails, while
                        // equal values pass.
                        return values["B"] - values["hitl"] >= 0;
                    }, "Столбец не мышет выходить за фунтамент больше чем B", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.SteppedPadFooting, new List<string>()
                    {
                        "Ilc",
                        "Ilr"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Passes when Ilc equals Ilr and fails as soon as Ilr is larger by any
                        // amount.
                        return values["Ilc"] - values["Ilr"] >= 0;
                    }, "Ядро нагрузки не может быть больше фундамента", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.SteppedPadFooting, new List<string>()
                    {
                        "Df",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Df"]/2 -
                               Math.Abs(values["hcn"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
            // Same category and message as the Df rule above, but tested against Lf, so both
            // dimensions are checked under one text.
            ruleset.Add(
                new EC7Rule(SelectionTypes.SteppedPadFooting, new List<string>()
                    {
                        "Lf",
                        "hf",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Takes the magnitude of hf as the offset against half of Lf. Lf 2.0, hf
                        // -0.3 and ifLoad 0.8 give 1.0 - 0.3 - 0.4 = 0.3, a pass.
                        return values["Lf"]/2 - Math.Abs(values["hf"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
            // Pad footings use the same six rules as stepped pad footings, in the same order.
            ruleset.Add(
                new EC7Rule(SelectionTypes.PadFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.PadFooting, new List<string>()
                    {
                        "hf",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["hf"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.PadFooting, new List<string>()
                    {
                        "B",
                        "hitl"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["B"] - values["hitl"] >= 0;
                    }, "Столбец не мышет выходить за фунтамент больше чем B", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.PadFooting, new List<string>()
                    {
                        "Ilc",
                        "Ilr"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Ilc"] - values["Ilr"] >= 0;
                    }, "Ядро нагрузки не может быть больше фундамента", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.PadFooting, new List<string>()
                    {
                        "Df",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Df"]/2 -
                               Math.Abs(values["hcn"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.PadFooting, new List<string>()
                    {
                        "Lf",
                        "hf",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Lf"]/2 - Math.Abs(values["hf"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
            // The only rule for circular footings and the only one that uses a square root. Its
            // key list names BR, not the Br used by the other types.
            ruleset.Add(
                new EC7Rule(SelectionTypes.CircularFooting, new List<string>()
                    {
                        "BR",
                        "hitl",
                        "ifLoad",
                        "hsh",
                        "ifShear"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // Takes the offsets hitl and hsh as magnitudes and widens each by half of
                        // ifLoad and half of ifShear. The distance from the centre to that far
                        // corner must not exceed BR. With BR 1.0, hitl 0.3, ifLoad 0.4, hsh -0.2
                        // and ifShear 0.2, the legs are 0.5 and 0.3. The hypotenuse is the square
                        // root of 0.34, about 0.583, leaving 0.417, a pass.
                        return values["BR"] -
                               Math.Sqrt(Math.Pow(Math.Abs(values["hitl"]) + values["ifLoad"]/2, 2) +
                                         Math.Pow(Math.Abs(values["hsh"]) + values["ifShear"]/2, 2)) >= 0;
                    }, "Нагрузка выходит за рамки фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Wall footings have just this one offset check.
            ruleset.Add(
                new EC7Rule(SelectionTypes.WallFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Pile caps have three rules: the Br offset check, a bound of Dfx against Dfy, and a
            // centring check on Df.
            ruleset.Add(
                new EC7Rule(SelectionTypes.PileCap, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            ruleset.Add(
                new EC7Rule(SelectionTypes.PileCap, new List<string>()
                    {
                        "Dfx",
                        "Dfy"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        // A whole Dfx is compared with half of Dfy. Dfx 1.0 with Dfy 2.0 gives 0.0
                        // and passes; Dfy 2.2 gives -0.1 and fails.
                        return values["Dfx"] - values["Dfy"]/2 >= 0;
                    }, "При Нагрузке от колонны вычисления допустимы только для квадратного сечения фундамента", RuleEC7MsgType.TopPartNotBig));
            // Same centring formula as the raft, strap and pad versions; the boundary example Df
            // 2.0, hcn 0.5, ifLoad 1.0 passes here as well.
            ruleset.Add(
                new EC7Rule(SelectionTypes.PileCap, new List<string>()
                    {
                        "Df",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Df"]/2 -
                               Math.Abs(values["hcn"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
            // Trapezoidal footings reuse the three pile-cap rules unchanged and in the same order.
            ruleset.Add(
                new EC7Rule(SelectionTypes.TrapezoidalFooting, new List<string>()
                    {
                        "Br",
                        "Dn",
                        "hcn"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Br"]/2 -
                               Math.Abs(values["Dn"]) - values["hcn"]/2 >= 0;
                    }, "Площадка загружения должна быть внутри фундамента", RuleEC7MsgType.AreaOfLoadOutside));
            // Identical formula, message and category to the pile-cap Dfx rule, so both types
            // answer a Dfx or Dfy edit the same way.
            ruleset.Add(
                new EC7Rule(SelectionTypes.TrapezoidalFooting, new List<string>()
                    {
                        "Dfx",
                        "Dfy"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Dfx"] - values["Dfy"]/2 >= 0;
                    }, "При Нагрузке от колонны вычисления допустимы только для квадратного сечения фундамента", RuleEC7MsgType.TopPartNotBig));
            ruleset.Add(
                new EC7Rule(SelectionTypes.TrapezoidalFooting, new List<string>()
                    {
                        "Df",
                        "hcn",
                        "ifLoad"
                    },
                    delegate(Dictionary<string, double> values)
                    {
                        return values["Df"]/2 -
                               Math.Abs(values["hcn"]) - values["ifLoad"]/2 >= 0;
                    }, "Каждый столбец должен быть внутри фундамента", RuleEC7MsgType.TopPartOutside));
        }

        /// <summary>
        /// Returns the message of the first failing rule that applies, or an empty string when no
        /// rule applies or none fails. The value is passed to each rule unchanged; how it combines
        /// with the model's other dimensions depends on that rule's own Check.
        /// </summary>
        public static string Check(object model, string key, double value)
        {
            // A null model yields no message rather than an exception.
            if (model == null)
                return string.Empty;
            // Reflection looks for a public instance property named exactly selectionType, with a
            // lower-case first letter. A model without that property is treated as having no
            // rules.
            PropertyInfo prop = model.GetType().GetProperty("selectionType");
            if (prop == null)
                return string.Empty;
            // Unboxing throws here, instead of returning an empty string, for a null value or one
            // that cannot be unboxed to SelectionTypes.
            var selectionType = (SelectionTypes) prop.GetValue(model, null);

            // Where is lazy, so the filter runs as the loop walks the list and keeps registration
            // order. Type must equal the model's type exactly, so rules are never shared across
            // types even where their formulas are identical.
            var rules = ruleset.Where(rule => rule.Type == selectionType && rule.Prop.Contains(key));
            foreach (var rule in rules)
            {
                // Each rule receives the model, the key and the proposed value together, not a
                // prebuilt map.
                var result = rule.Check(model, key, value);
                // A rule returning null or empty counts as passed, and the loop moves on. The
                // first other string ends the search, so later failing rules for the same key go
                // unreported until this one passes.
                if (!string.IsNullOrEmpty(result))
                    return result;
            }
            // Reached when no rule matches both the type and the key, or when every matching rule
            // passed. For example, an unlisted key on a strip or wall footing ends here.
            return string.Empty;
        }
    }
}
