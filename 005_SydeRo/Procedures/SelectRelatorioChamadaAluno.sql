CREATE PROCEDURE [dbo].[SelectRelatorioChamadaAluno]
    @IdChamada INT
AS
BEGIN
    -- The students of one roll call, present or absent, by name.
    SELECT CA.Id, CA.IdChamada, A.Id AS IdAluno, A.Nome AS Aluno, A.Matricula, CA.Presente, CA.Ausente
    FROM [dbo].[ChamadaAluno] CA
    INNER JOIN [dbo].[Aluno] A ON A.Id = CA.IdAluno
    WHERE CA.IdChamada = @IdChamada AND CA.Ativo = 1
    ORDER BY A.Nome
END
