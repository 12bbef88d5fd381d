using System.Data.OleDb;

using Cobasb101Stub.BusinessObjects;

namespace Cobasb101Stub
{
}
