/*
 * Runs a console demonstration in which a five-second blocking sleep is moved onto a background
 * task while the caller keeps printing. Main starts a task that calls TaskWithoutBlocking. That
 * method starts LongRunningTask, prints two lines, then awaits the string it produces.
 * LongRunningTask hands DoLongRunningSynchronousWork to Task.Factory.StartNew and returns its
 * timed message.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ConsoleApplication3
{
    class Program
    {
        static void Main(string[] args)
        {
           Task taskWithoutBlocking = new Task(() => TaskWithoutBlocking());
           taskWithoutBlocking.Start();
           taskWithoutBlocking.Wait();

           Console.ReadLine();
        }

        static async void TaskWithoutBlocking()
        {
            // LongRunningTask runs synchronously up to its first await, so "Entered long running
            // task" prints before the lines below.
            var longRunningTask = LongRunningTask();
            //can do something
            Console.WriteLine("See - I came right back. No blocking");
            Console.WriteLine("A-Waiting result from long running task......");
            // The rest of this method resumes only after the sleep ends, receiving the message
            // built by DoLongRunningSynchronousWork.
            var result = await longRunningTask;
            Console.WriteLine("Result (of long running task) = " + result);
        }

        static async Task<string> LongRunningTask()
        {
            Console.WriteLine("Entered long running task");
            string result = await Task<string>.Factory.StartNew(() => DoLongRunningSynchronousWork());

            return result;
        }

        static string DoLongRunningSynchronousWork()
        {
            var timer = new Stopwatch();
            timer.Start();
            Console.WriteLine("Starting long running task...");
            Console.WriteLine("This long running SYNCHRONOUS method was called asynchronously");
            Thread.Sleep(5000);

            Console.WriteLine("Finished long running task...");
            timer.Stop();
            // ElapsedMilliseconds covers the 5000 ms sleep plus the surrounding console writes, so
            // it is normally slightly above 5000.
            return "Total time of long running synchronous method = " + timer.ElapsedMilliseconds + " milli seconds";
        }
    }
}
