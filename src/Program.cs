using DeveloperSharp.Framework.QueryEngine;

namespace DockingDataCenter
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);

            // Add services to the container.

            builder.Services.AddControllers();
            // Learn more about configuring Swagger/OpenAPI at https://aka.ms/aspnetcore/swashbuckle
            builder.Services.AddEndpointsApiExplorer();
            builder.Services.AddSwaggerGen();

            //读取配置文件中的数据库链接信息
            var connStr = builder.Configuration.GetConnectionString("WriteConnectionString"); //连接字符串

            builder.Services.AddScoped(t => DataAccessFactory.Create(new DatabaseInfo
            {
                DatabaseType = DatabaseType.SqlServer,
                ConnectionString = connStr
            }));

            var app = builder.Build();

            // Configure the HTTP request pipeline.
            if (app.Environment.IsDevelopment())
            {
                app.UseSwagger();
                app.UseSwaggerUI();
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseSwagger();
                app.UseSwaggerUI(c => c.SwaggerEndpoint("/dockingdatacenter/swagger/v1/swagger.json", "datacenter v1"));
            }

            if (app.Environment.IsDevelopment())
            {
                app.UseSwagger();
                app.UseSwaggerUI();
            }

            app.UseAuthorization();

            app.MapControllers();

            app.Run();
        }
    }
}
