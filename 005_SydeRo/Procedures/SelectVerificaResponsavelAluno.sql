CREATE PROCEDURE [dbo].[SelectVerificaResponsavelAluno]
    @IdAluno INT
AS
BEGIN
    -- 1 when the student has an active guardian to bill, else 0.
    SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ResponsavelAluno] RA
                             INNER JOIN [dbo].[Responsavel] R ON R.Id = RA.IdResponsavel
                             WHERE RA.IdAluno = @IdAluno AND RA.Ativo = 1 AND R.Ativo = 1)
                THEN 1 ELSE 0 END AS PossuiResponsavel
END
