CREATE PROCEDURE [dbo].[SelectTabsStatusTarefas]
AS
BEGIN
    -- The status tabs of the task listing (EnumTipoStatusTarefa, no table holds them), in order,
    -- with the colour the listing gives each status.
    SELECT 0 AS IdTipoStatusTarefa, 'Total' AS Nome, '#00aff0' AS Cor
    UNION ALL SELECT 1, 'Pendente', '#bebebe'
    UNION ALL SELECT 2, 'Realizado', '#60a917'
    UNION ALL SELECT 3, 'Realizado com atraso', '#fff000'
    UNION ALL SELECT 4, 'Não realizado', '#ce352c'
    UNION ALL SELECT 5, 'Realizado com desvio', '#fa6800'
END
