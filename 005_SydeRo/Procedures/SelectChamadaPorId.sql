CREATE PROCEDURE [dbo].[SelectChamadaPorId]
    @IdChamada INT
AS
BEGIN
    -- One roll call with school, teacher, class, court and counts of present and absent students.
    SELECT CH.Id AS IdChamada, CONVERT(VARCHAR(10), CH.DataRealizacao, 103) + ' ' + CONVERT(VARCHAR(5), CH.DataRealizacao, 108) AS Data,
           E.Id AS IdEscola, E.Nome AS Escola, U.Id AS IdFuncionario, U.Nome AS Professor,
           T.Nome AS Turma, Q.Nome AS Quadra,
           (SELECT COUNT(*) FROM [dbo].[ChamadaAluno] X WHERE X.IdChamada = CH.Id AND X.Ativo = 1 AND X.Presente = 1) AS Presentes,
           (SELECT COUNT(*) FROM [dbo].[ChamadaAluno] X WHERE X.IdChamada = CH.Id AND X.Ativo = 1 AND X.Ausente = 1) AS Ausentes
    FROM [dbo].[Chamada] CH
    INNER JOIN [dbo].[Usuario] U ON U.Id = CH.IdUsuario
    LEFT JOIN [dbo].[Turma] T ON T.Id = CH.IdTurma
    LEFT JOIN [dbo].[Quadra] Q ON Q.Id = ISNULL(CH.IdQuadra, T.IdQuadra)
    LEFT JOIN [dbo].[Cliente] E ON E.Id = ISNULL(Q.IdCliente, T.IdCliente)
    WHERE CH.Id = @IdChamada
END
