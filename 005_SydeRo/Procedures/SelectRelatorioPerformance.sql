CREATE PROCEDURE [dbo].[SelectRelatorioPerformance]
    @IdEmpresa INT
AS
BEGIN
    -- The indicator values given to the students in the company's performance evaluations.
    SELECT AP.Id AS IdAvaliacaoPerformance, AP.DataRealizacao AS Data, U.Nome AS Professor, AL.Nome AS Aluno,
           IP.Nome AS Indicador, API.Valor, IP.Sulfixo
    FROM [dbo].[AvaliacaoPerformance] AP
    INNER JOIN [dbo].[Usuario] U ON U.Id = AP.IdUsuario
    INNER JOIN [dbo].[AvaliacaoPerformanceAluno] APA ON APA.IdAvaliacaoPerformance = AP.Id AND APA.Ativo = 1
    INNER JOIN [dbo].[Aluno] AL ON AL.Id = APA.IdAluno
    INNER JOIN [dbo].[AvaliacaoPerformanceAlunoIndicador] API ON API.IdAvaliacaoPerformanceAluno = APA.Id AND API.Ativo = 1
    INNER JOIN [dbo].[IndicadorPerformance] IP ON IP.Id = API.IdIndicadorPerformance
    WHERE AP.IdEmpresa = @IdEmpresa AND AP.Ativo = 1
    ORDER BY AP.DataRealizacao, AP.Id, AL.Nome, IP.Nome
END
