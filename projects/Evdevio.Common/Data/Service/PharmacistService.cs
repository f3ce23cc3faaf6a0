/*
 * Gives Pharmacist the generic BaseService operations and adds no members of its own.
 */
using Evdevio.Generic.Service;
using Evdevio.Data.Model;
using slf4net;
using Evdevio.Global;
using Evdevio.Generic;
using System.Data.SQLite;

namespace Evdevio.Data.Service {
    public class PharmacistService : BaseService<Pharmacist> {
    }
}
