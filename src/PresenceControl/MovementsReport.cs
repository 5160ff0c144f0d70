using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sellario.Data;
using Sellario.Templates;

namespace Sellario.PresenceControl
{
    /// <summary>
    /// Classe com utilitários para gerar relatórios de presenças.
    /// </summary>
    public sealed class MovementsReport
    {
        /// <summary>
        /// Gera um relatório HTML com os registos efectuados em determinado dia.
        /// </summary>
        /// <param name="day">O dia para o relatório.</param>
        /// <returns>Uma string contendo o relatório em formato HTML.</returns>
        public string CreateDayReport(DateTime day)
        {
            // The period covers the whole given day, so only its date part matters.
            DateTimePeriod period = DateUtil.GetDayDateTimePeriod(day);
            List<Movement> movements = MovementsDb.GetMovements(period);

            // Column keys must match the row values added below in order: ID, name, time, method.
            Table table = new Table(4);
            table.Columns[0] = new Column("ID", "ID");
            table.Columns[1] = new Column("EmployeeFixedName", "Usuario");
            table.Columns[2] = new Column("InsertDate", "Hora");
            // Only hour and minute are shown; e.g. 08:05:59 prints as 08:05.
            table.Columns[2].Format = "HH:mm";
            table.Columns[3] = new Column("CaptureMethodDescription", "Método");

            foreach (Movement movement in movements)
            {
                // The ID column shows the employee local id, not the movement id.
                table.AddNewRow(movement.EmployeeLocalId,
                    movement.EmployeeFixedName, movement.InsertDate,
                    movement.CaptureMethodDescription);
            }

            return RenderTable(table, day);
        }

        /// <summary>
        /// Processa template de email e preenche com a tabela.
        /// </summary>
        private string RenderTable(Table table, DateTime day)
        {
            // The template must contain the "date" and "movementsTable" placeholders filled below.
            Template template = Template.FromResources("PresenceControl.EmailReports.DayMovementsReportTemplate.txt");
            // Long date form follows the current culture of the running thread.
            template.Replacements["date"] = day.ToLongDateString();
            template.Replacements["movementsTable"] = TableUtil.RenderHtml(table);
            return template.Build();
        }

    }
}
