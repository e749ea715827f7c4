CREATE PROCEDURE [dbo].[SelectRelatorioAgendaProgramadaRealizadaJustificadaIxranoMelsarix]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdUsuario VARCHAR(MAX) = NULL
AS
BEGIN
    -- The task agenda: each schedule task planned on the agenda days in the period of the company's
    -- users (the listed ones; an empty list: all), done when answered, else justified when a
    -- justification was sent for it, else only planned; by day, user and time.
    SELECT CONVERT(VARCHAR(10), AG.DataReferencia, 103) AS Data, U.Nome AS Usuario, FC.Nome AS Cronograma, FT.Descricao AS Tarefa, TA.HorarioInicio AS Horario,
           CASE WHEN R.Id IS NOT NULL THEN 'Realizada' WHEN J.Id IS NOT NULL THEN 'Justificada' ELSE 'Programada' END AS Situacao,
           R.DataInicio AS Inicio, R.DataTermino AS Termino, J.Justificativa
    FROM [dbo].[FacilitiesCronogramaTarefasAgenda] TA
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] FT ON FT.Id = TA.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = FT.IdFacilitiesCronograma
    INNER JOIN [dbo].[Agenda] AG ON AG.Id = TA.IdAgenda
    INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
    LEFT JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.Id = (SELECT MAX(R1.Id) FROM [dbo].[RespostaFacilitiesCronogramaTarefas] R1
                                                                       WHERE R1.IdFacilitiesCronogramaTarefaAgenda = TA.Id AND R1.Ativo = 1)
    LEFT JOIN [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J ON J.Id = (SELECT MAX(J1.Id) FROM [dbo].[AgendaFacilitiesCronogramaTarefasJustificativa] J1
                                                                                  WHERE J1.IdAgenda = AG.Id AND J1.IdFacilitiesCronogramaTarefas = FT.Id AND J1.Ativo = 1)
    WHERE U.IdEmpresa = @IdEmpresa AND TA.Ativo = 1 AND FT.Ativo = 1 AND AG.Ativo = 1
      AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY AG.DataReferencia, U.Nome, TA.HorarioInicio, TA.Id
END
