/*
 * Declares a reader based on BasicReader that implements ICustoAAtivarReader and adds no members
 * of its own.
 */
using DataAccess.Context;
using Domain.interfaces;
using DataTransfer.DTO;
using Newtonsoft.Json.Serialization;
using System.Linq.Expressions;
using System.Security.Cryptography;
using Constants;

namespace DataAccess.Reader
{
    public class CustoAAtivarReader : BasicReader, ICustoAAtivarReader
    {
    }
}
