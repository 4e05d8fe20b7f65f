/*
 * Defines a small exception hierarchy in which each concrete exception reports one fixed
 * ErrorStatus value through ErrCode. A caller that catches BaseException can read the status
 * without testing the concrete type. Each subclass has only a parameterless constructor, so none
 * carries a message.
 */
using System;

namespace BraveRex.Data
{
   /// <summary>
   /// Base class for exceptions that this module will be throwing
   /// </summary>
	public abstract class BaseException : System.Exception
	{
      public abstract ErrorStatus ErrCode();
      protected BaseException()
      {
      }
   }

   public class EInvalidDocKindException : BaseException
   {
      public override ErrorStatus ErrCode()
      {
         return ErrorStatus.eInvalidDocKind;
      }
      public EInvalidDocKindException()
      {
      }
   }

   public class EInvalidInputException : BaseException
   {
      public override ErrorStatus ErrCode()
      {
         return ErrorStatus.eInvalidInput;
      }
      public EInvalidInputException()
      {
      }
   }

   public class ENullValueException : BaseException
   {
      public override ErrorStatus ErrCode()
      {
         return ErrorStatus.eNullValue;
      }
      public ENullValueException()
      {
      }
   }
}
