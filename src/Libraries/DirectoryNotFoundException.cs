/*
 * Exception raised when no Office folder holding ospp.vbs can be found; it carries only a message.
 */
using System;

namespace ClearKeys.Libraries
{
    public class DirectoryNotFoundException : Exception
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="message">A message</param>
        public DirectoryNotFoundException(string message) : base(message)
        {
        }
    }
}
