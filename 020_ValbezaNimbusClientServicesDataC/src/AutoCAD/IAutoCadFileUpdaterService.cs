/*
 * WCF contract with two operations: UpdateAutoCadFile applies two lists of string pairs to a named
 * file, returning a bool and Conflict entries through an out list, and Echo takes and returns a
 * long.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Valbeza.Nimbus.ClientServices.DataContract;
using Valbeza.Nimbus.Core.Collections;

namespace Valbeza.Nimbus.ClientServices.DataContract.AutoCAD
{
    [ServiceContract()]
    public interface IAutoCadFileUpdaterService
    {
        [OperationContract()]
        bool UpdateAutoCadFile(List<Pair<string, string>> ndParameters, List<Pair<string, string>> sysParameters, string fileName, out List<Conflict> conflicts);

        [OperationContract()]
        long Echo(long signal);
    }

}
