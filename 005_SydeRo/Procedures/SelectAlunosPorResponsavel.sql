CREATE PROCEDURE [dbo].[SelectAlunosPorResponsavel]
    @IdResposavel INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active students in the guardian's care, by name, with the photo address and whether
    -- the profile was updated since the cadastro.
    SELECT A.Id, A.Nome, @CaminhoImagem + A.Foto AS Foto, A.IdEmpresa, A.Matricula, A.[Login], A.Ativo,
           CAST(CASE WHEN A.DataAtualizacao IS NULL THEN 0 ELSE 1 END AS BIT) AS CadastroAtualizado
    FROM [dbo].[ResponsavelAluno] RA
    INNER JOIN [dbo].[Aluno] A ON A.Id = RA.IdAluno
    WHERE RA.IdResponsavel = @IdResposavel
      AND RA.Ativo = 1
      AND A.Ativo = 1
    ORDER BY A.Nome
END
