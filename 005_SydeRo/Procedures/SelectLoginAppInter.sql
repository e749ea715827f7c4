CREATE PROCEDURE [dbo].[SelectLoginAppInter]
    @Login NVARCHAR(100),
    @Senha NVARCHAR(100),
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active student, else the active guardian, whose login and password these are, with the
    -- photo address, whether the terms were accepted, whether the profile was updated since the
    -- cadastro and, for a guardian, whether any student is in the guardian's care.
    SELECT TOP 1 L.Id, L.Nome, L.Foto, L.IdEmpresa, L.Responsavel, L.AceiteTermos, L.CadastroAtualizado, L.AlunoResponsavel
    FROM (SELECT A.Id, A.Nome, @CaminhoImagem + A.Foto AS Foto, A.IdEmpresa, CAST(0 AS BIT) AS Responsavel,
                 CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AceiteTermosSports] T WHERE T.IdAluno = A.Id AND T.Ativo = 1) THEN 1 ELSE 0 END AS BIT) AS AceiteTermos,
                 CAST(CASE WHEN A.DataAtualizacao IS NULL THEN 0 ELSE 1 END AS BIT) AS CadastroAtualizado,
                 CAST(0 AS BIT) AS AlunoResponsavel, 1 AS Ordem
          FROM [dbo].[Aluno] A
          WHERE A.[Login] = @Login AND A.Senha = @Senha AND A.Ativo = 1
          UNION ALL
          SELECT R.Id, R.Nome, @CaminhoImagem + R.Foto, R.IdEmpresa, CAST(1 AS BIT),
                 CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AceiteTermosSports] T WHERE T.IdResponsavel = R.Id AND T.Ativo = 1) THEN 1 ELSE 0 END AS BIT),
                 CAST(CASE WHEN R.DataAtualizacao IS NULL THEN 0 ELSE 1 END AS BIT),
                 CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ResponsavelAluno] RA WHERE RA.IdResponsavel = R.Id AND RA.Ativo = 1) THEN 1 ELSE 0 END AS BIT), 2
          FROM [dbo].[Responsavel] R
          WHERE R.[Login] = @Login AND R.Senha = @Senha AND R.Ativo = 1) L
    ORDER BY L.Ordem, L.Id
END
