/*
 * Lists the conduction and test-type pairs a tone curve may use and checks a curve id against that
 * list, ignoring the ear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Taltavex.Audiometer.Common.Curves;

namespace Taltavex.Audiometer.Common
{
    public static class ToneTests
    {
        public static List<Tuple<Conduction, TestType>> GetValidToneSubtypes()
        {
            // A fresh list is built on each call; air allows threshold, MCL and UCL, while bone
            // and free field allow only threshold.
            return new List<Tuple<Conduction, TestType>>()
                         {
                             Tuple.Create(Conduction.Air, TestType.Threshold),
                             Tuple.Create(Conduction.Air, TestType.MCL),
                             Tuple.Create(Conduction.Air, TestType.UCL),
                             Tuple.Create(Conduction.Bone, TestType.Threshold),
                             Tuple.Create(Conduction.FreeField, TestType.Threshold),
                         };
        }

        public static bool IsValidToneCurve(ToneCurveID id)
        {
            // Tuple compares component by component, so Contains matches by value; bone with MCL
            // finds no match and returns false.
            var subtype = Tuple.Create(id.Conduction, id.Test);
            return GetValidToneSubtypes().Contains(subtype);
        }
    }
}
