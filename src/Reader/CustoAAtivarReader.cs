using DataAccess.Context;
using Domain.helpers;
using Domain.interfaces;
using DataTransfer.Commands;
using DataTransfer.DTO;
using DataTransfer.DTOs;
using MobileDataTransfer.Commands;
using Newtonsoft.Json.Serialization;
using System.Linq.Expressions;
using System.Security.Cryptography;
using Constants;
using DataTransfer.Models;
using DataTransfer.Helpers.Requests;
using DataTransfer.Helpers.Responses;
using MobileDataTransfer.Models;
using MobileDataTransfer.Responses;

namespace DataAccess.Reader
{
    /// <summary>
    /// Has no members of its own; everything it offers comes from BasicReader and what
    /// ICustoAAtivarReader requires of it.
    /// </summary>
    public class CustoAAtivarReader : BasicReader, ICustoAAtivarReader
    {
    }
}
