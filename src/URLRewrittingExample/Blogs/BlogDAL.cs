/*
 * Reads and writes blog rows in SQL Server using the connection string named "DbConnectionString".
 * Every method gets an already opened connection from DatabaseConnection. The insert and the visit
 * counter call stored procedures inside using blocks. The two reads run inline SQL with
 * CloseConnection, so closing the reader also closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace URLRewrittingExample.Blogs
{
    public class BlogDAL
    {
        /// <summary>
        /// The caller owns the returned open connection and must dispose it, or close it through a
        /// reader opened with CloseConnection.
        /// </summary>
        public static SqlConnection DatabaseConnection()
        {
            string ConnectionString = ConfigurationManager.ConnectionStrings["DbConnectionString"].ConnectionString;
            SqlConnection conn = new SqlConnection(ConnectionString);
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            return conn;
        }

        public int BlogInsert(Blog objBlog)
        {
            using (SqlConnection conn = DatabaseConnection())
            using (SqlCommand sqlCmd = new SqlCommand("proc_BlogInsert", conn))
            {
                // The adapter only holds the command; ExecuteNonQuery runs it directly, so the
                // result is the row count the procedure reports.
                using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmd))
                {
                    adapter.InsertCommand = sqlCmd;
                    adapter.InsertCommand.CommandType = CommandType.StoredProcedure;
                    adapter.InsertCommand.Parameters.AddWithValue("@title", objBlog.Title);
                    adapter.InsertCommand.Parameters.AddWithValue("@content", objBlog.Content);

                    return adapter.InsertCommand.ExecuteNonQuery();
                }
            }
        }

        public List<Blog> GetAllBlogs()
        {
            List<Blog> blogs = new List<Blog>();
            SqlCommand sqlCmd = new SqlCommand("Select Id,Title,Visit from Blog", BlogDAL.DatabaseConnection());            
            IDataReader reader;
            // CloseConnection ties the connection's lifetime to the reader, so the Close call
            // below also releases the connection.
            reader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
            while (reader.Read())
            {
                // Content is not selected here, so list items carry an empty Content.
                blogs.Add(new Blog(Convert.ToInt32(reader["Id"].ToString()), reader["Title"].ToString(), Convert.ToInt32(reader["Visit"].ToString())));
            }
            reader.Close();
            return blogs;
        }

        public Blog GetBlogById(int id)
        {
            Blog blog=null;
            SqlCommand sqlCmd = new SqlCommand("Select Title,Visit,Content from Blog where Id=@id", BlogDAL.DatabaseConnection());
            sqlCmd.Parameters.AddWithValue("@id", id);
            IDataReader reader;
            reader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
            // If several rows share the id, the last one read wins; with no row the method returns
            // null, which BlogShow turns into a 404.
            while (reader.Read())
            {
                blog = new Blog(id, reader["Title"].ToString(),Convert.ToInt32(reader["Visit"].ToString()), reader["Content"].ToString());
            }
            reader.Close();
            return blog;
        }
        public int BlogVisitorIncrement(int id)
        {            
            using (SqlConnection conn = BlogDAL.DatabaseConnection())
            using (SqlCommand sqlCmd = new SqlCommand("proc_VisitorIncrement", conn))
            {
                sqlCmd.CommandType = CommandType.StoredProcedure;                

                using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmd))
                {
                    adapter.UpdateCommand = sqlCmd;
                    SqlParameter paramId = new SqlParameter("@id", id);
                    adapter.UpdateCommand.Parameters.Add(paramId);
                    // Returns the affected-row count reported for proc_VisitorIncrement; BlogShow
                    // ignores it.
                    return adapter.UpdateCommand.ExecuteNonQuery();

                }
            }
        }
    }
}
